using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class MeshRenderer
{
	/// <summary>
	/// Skins this renderer's mesh to the rig's bones as they stand now: each vertex is bound
	/// wholly to the bone whose link (from the bone to each of its child bones, or the bone's own
	/// point for an end bone) lies nearest, a child's where it ties with its parent's. The skinned
	/// mesh is saved as a new asset, and a skinned mesh renderer with it, the same materials and
	/// the rig's bones takes this renderer's place.
	/// </summary>
	public Task AutoRig(Rig rig)
	{
		return StartTask(async delegate
		{
			Mesh mesh = Mesh.Asset;
			if (mesh?.Data == null)
			{
				return;
			}
			// The bones in the order walked, and each link: the index of the bone it belongs to
			// and its two ends in this renderer's space.
			List<Slot> bones = new List<Slot>();
			List<float4x4> bindPoses = new List<float4x4>();
			List<(int bone, float3 a, float3 b)> links = new List<(int, float3, float3)>();
			void AddLinks(BoneNode node)
			{
				int index = bones.Count;
				bones.Add(node.bone);
				bindPoses.Add(Slot.GetLocalToSpaceMatrix(node.bone));
				float3 start = Slot.GlobalPointToLocal(node.bone.GlobalPosition);
				if (node.children.Count == 0)
				{
					links.Add((index, start, start));
				}
				foreach (BoneNode child in node.children)
				{
					links.Add((index, start, Slot.GlobalPointToLocal(child.bone.GlobalPosition)));
					AddLinks(child);
				}
			}
			foreach (BoneNode root in rig.GenerateBoneHierarchies((Slot b) => b != null))
			{
				AddLinks(root);
			}
			if (bones.Count == 0)
			{
				return;
			}
			string[] names = bones.Select((Slot b) => b.Name).ToArray();
			await default(ToBackground);
			object token = new object();
			MeshX skinned;
			await mesh.RequestReadLock(token);
			try
			{
				skinned = new MeshX(mesh.Data);
			}
			finally
			{
				mesh.ReleaseReadLock(token);
			}
			// Bones the mesh already has keep their indexes; the rig's follow them.
			int first = skinned.BoneCount;
			for (int i = 0; i < names.Length; i++)
			{
				skinned.AddBone(names[i]).BindPose = bindPoses[i];
			}
			skinned.HasBoneBindings = true;
			for (int v = 0; v < skinned.VertexCount; v++)
			{
				float3 point = skinned.RawPositions[v];
				int nearest = 0;
				float best = float.MaxValue;
				foreach ((int bone, float3 a, float3 b) link in links)
				{
					float distance = MathX.Distance(point, ClosestOnLink(link.a, link.b, point));
					if (distance <= best)
					{
						best = distance;
						nearest = link.bone;
					}
				}
				BoneBinding binding = BoneBinding.Empty;
				binding.SetBinding(0, first + nearest, 1f);
				skinned.RawBoneBindings[v] = binding;
			}
			System.Uri url = await Engine.LocalDB.SaveAssetAsync(skinned);
			await default(ToWorld);
			StaticMesh staticMesh = Slot.AttachComponent<StaticMesh>();
			staticMesh.URL.Value = url;
			SkinnedMeshRenderer renderer = Slot.AttachComponent<SkinnedMeshRenderer>();
			renderer.Mesh.Target = staticMesh;
			renderer.Materials.AddRange(Materials);
			renderer.MaterialPropertyBlocks.AddRange(MaterialPropertyBlocks);
			renderer.ShadowCastMode.Value = ShadowCastMode.Value;
			renderer.MotionVectorMode.Value = MotionVectorMode.Value;
			renderer.SortingOrder.Value = SortingOrder.Value;
			for (int i = 0; i < first; i++)
			{
				renderer.Bones.Add((this as SkinnedMeshRenderer)?.TryGetBone(i));
			}
			renderer.Bones.AddRange(bones);
			Destroy();
		});
	}

	private static float3 ClosestOnLink(float3 a, float3 b, float3 point)
	{
		float3 ab = b - a;
		float length = MathX.Dot(ab, ab);
		if (length <= 0f)
		{
			return a;
		}
		return a + ab * MathX.Clamp01(MathX.Dot(point - a, ab) / length);
	}
}
