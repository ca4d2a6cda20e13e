using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Renders a mesh deformed by bones (the slots bound to the mesh's bones, in order) and by its
/// blend shapes at the weights in the list (one per blend shape of the mesh). Bones, weights and
/// bounds go to the renderer through the skinned mesh renderer manager.
/// </summary>
[Category(new string[] { "Rendering" })]
public class SkinnedMeshRenderer : MeshRenderer
{
	public readonly Sync<SkinnedBounds> BoundsComputeMethod;

	public readonly SyncRefList<Slot> Bones;

	public readonly SyncFieldList<float> BlendShapeWeights;

	public bool BonesChanged { get; internal set; }

	public bool BlendShapeWeightsChanged { get; internal set; }

	/// <summary>
	/// Set when every weight must be sent again, not only the changed ones.
	/// </summary>
	public bool UpdateAllBlendshapes { get; internal set; }

	public int LastMeshAssetId { get; internal set; } = -1;

	public AssetLoadState LastMeshLoadState { get; internal set; } = (AssetLoadState)(-1);

	/// <summary>
	/// The global bounds the renderer computed from the deformed mesh, when asked to.
	/// </summary>
	public BoundingBox RendererComputedGlobalBounds { get; internal set; }

	public MeshX MeshData => Mesh.Asset?.Data;

	public bool IsLoaded => Mesh.IsAssetAvailable && MeshData != null;

	/// <summary>
	/// The bones of the mesh; null while its data is not loaded.
	/// </summary>
	public int? MeshBoneCount => MeshData?.BoneCount;

	public int MeshBlendshapeCount => MeshData?.BlendShapeCount ?? 0;

	/// <summary>
	/// The blend shapes that have both a weight and a shape in the mesh.
	/// </summary>
	public int RenderableBlendshapeCount => MathX.Min(BlendShapeWeights.Count, MeshBlendshapeCount);

	/// <summary>
	/// The slot the bounds are in: the renderer's own.
	/// </summary>
	public Slot ComputedRendererRoot => Slot;

	/// <summary>
	/// The bounds in the renderer's space, by the bounds compute method: the mesh's own bounds,
	/// or its bounds taken to each bone's pose for the approximations.
	/// </summary>
	public BoundingBox ComputedBounds
	{
		get
		{
			Mesh mesh = Mesh.Asset;
			if (mesh == null)
			{
				return BoundingBox.Empty();
			}
			BoundingBox bounds = mesh.Bounds;
			if (BoundsComputeMethod.Value == SkinnedBounds.Static || mesh.Data == null || Bones.Count == 0)
			{
				return bounds;
			}
			BoundingBox result = BoundingBox.Empty();
			float4x4[] transforms = GetBoneTransforms();
			foreach (float4x4 transform in transforms)
			{
				result.Encapsulate(bounds.Transform(transform));
			}
			return result;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		BoundsComputeMethod.Value = SkinnedBounds.FastDisjointRootApproximate;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (!IsRenderingSupported || !IsRenderableAllocated)
		{
			return;
		}
		Render.SkinnedMeshRenderers.RegisterUpdatedBounds(this);
		if (!BonesChanged)
		{
			BonesChanged = true;
			Render.SkinnedMeshRenderers.RegisterUpdatedBones(this);
		}
		if (!BlendShapeWeightsChanged)
		{
			BlendShapeWeightsChanged = true;
			Render.SkinnedMeshRenderers.RegisterUpdatedBlendshapes(this);
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (IsRenderingSupported && IsRenderableAllocated && BoundsComputeMethod.Value == SkinnedBounds.SlowRealtimeAccurate)
		{
			Render.SkinnedMeshRenderers.RegisterRealtimeBoundsToCompute(this);
		}
	}

	protected override void RegisterChanged()
	{
		Render.SkinnedMeshRenderers.RegisterChangedMeshRenderer(this);
	}

	protected override void RegisterAddedOrRemoved()
	{
		Render.SkinnedMeshRenderers.RenderableAddedOrRemoved(this);
	}

	public Slot TryGetBone(int index)
	{
		return index >= 0 && index < Bones.Count ? Bones[index] : null;
	}

	public string BlendShapeName(int index)
	{
		MeshX data = MeshData;
		return data != null && index >= 0 && index < data.BlendShapeCount ? data.BlendShapes[index].Name : null;
	}

	/// <summary>
	/// The weight of the blend shape of the name; null when the mesh has none of that name.
	/// </summary>
	public IField<float> TryGetBlendShape(string name)
	{
		for (int i = 0; i < RenderableBlendshapeCount; i++)
		{
			if (BlendShapeName(i) == name)
			{
				return BlendShapeWeights.GetElement(i);
			}
		}
		return null;
	}

	/// <summary>
	/// For each bone of the mesh, what takes a vertex from the mesh's bind space to the renderer's
	/// space: the bone's pose in it times the bone's inverse bind pose. Missing bones leave it be.
	/// </summary>
	public void GetBoneTransforms(Span<float4x4> transforms)
	{
		MeshX data = MeshData;
		for (int i = 0; i < transforms.Length; i++)
		{
			Slot bone = TryGetBone(i);
			if (bone == null || data == null || i >= data.BoneCount)
			{
				transforms[i] = float4x4.Identity;
				continue;
			}
			transforms[i] = bone.GetLocalToSpaceMatrix(Slot) * data.GetBone(i).BindPose;
		}
	}

	public float4x4[] GetBoneTransforms()
	{
		float4x4[] transforms = new float4x4[MeshBoneCount ?? 0];
		GetBoneTransforms(transforms);
		return transforms;
	}

	public void GetBlendshapeWeights(Span<float> weights)
	{
		for (int i = 0; i < weights.Length; i++)
		{
			weights[i] = i < BlendShapeWeights.Count ? BlendShapeWeights[i] : 0f;
		}
	}

	/// <summary>
	/// The weights that are not zero, by blend shape index.
	/// </summary>
	public Dictionary<int, float> GetBlendshapeWeights()
	{
		Dictionary<int, float> weights = new Dictionary<int, float>();
		for (int i = 0; i < RenderableBlendshapeCount; i++)
		{
			if (BlendShapeWeights[i] != 0f)
			{
				weights.Add(i, BlendShapeWeights[i]);
			}
		}
		return weights;
	}

	/// <summary>
	/// Puts the blend shape at its weight into the mesh's vertices and removes it.
	/// </summary>
	public Task BakeBlendshape(int index)
	{
		float weight = BlendShapeWeights[index];
		return ReplaceMesh(source => WithoutBlendshape(source, index, weight), () => BlendShapeWeights.RemoveAt(index));
	}

	public Task RemoveBlendshape(int index)
	{
		return ReplaceMesh(source => WithoutBlendshape(source, index, 0f), () => BlendShapeWeights.RemoveAt(index));
	}

	/// <summary>
	/// Adds a static mesh beside the renderer: the mesh at full weight of the blend shape, in the pose
	/// the bones have now, without skinning or blend shapes, with the same materials.
	/// </summary>
	public async Task SplitBlendshapeIntoStaticMesh(int index)
	{
		MeshX source = MeshData;
		if (source == null)
		{
			return;
		}
		string name = BlendShapeName(index);
		float4x4[] boneTransforms = GetBoneTransforms();
		await default(ToBackground);
		MeshX result = WithoutBlendshape(source, index, 1f);
		result.BakeBlendShapes(new Dictionary<int, float>());
		if (result.BoneCount > 0)
		{
			result.BakeSkinnedMesh(boneTransforms);
		}
		Uri uri = await Engine.LocalDB.SaveAssetAsync(result, MeshX.Encoding.LZ4).ConfigureAwait(continueOnCapturedContext: false);
		await default(ToWorld);
		Slot slot = Slot.Parent.AddSlot(Slot.Name + " - " + name);
		slot.CopyTransform(Slot);
		StaticMesh mesh = slot.AttachComponent<StaticMesh>();
		mesh.URL.Value = uri;
		MeshRenderer renderer = slot.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = mesh;
		for (int i = 0; i < Materials.Count; i++)
		{
			renderer.Materials.Add().Target = Materials.GetElement(i).Target;
		}
	}

	/// <summary>
	/// Splits the blend shape in two along the plane where the axis is at the center: the first
	/// takes the deltas of the positive side, the second of the negative side, and vertices within
	/// the tolerance of the plane go to both at half. They take the blend shape's place, named with
	/// the suffixes, at its weight.
	/// </summary>
	public Task SplitBlenshapeAlongAxis(int index, Axis3D axis, float center, float tolerance, string positiveSuffix, string negativeSuffix)
	{
		float weight = BlendShapeWeights[index];
		return ReplaceMesh(delegate(MeshX source)
		{
			MeshX result = WithoutBlendshape(source, index, 0f);
			BlendShape shape = source.BlendShapes[index];
			float3[] positions = source.RawPositions;
			for (int side = 0; side < 2; side++)
			{
				BlendShape half = result.AddBlendShape(shape.Name + (side == 0 ? positiveSuffix : negativeSuffix));
				foreach (BlendShapeFrame frame in shape.Frames)
				{
					BlendShapeFrame halfFrame = half.AddFrame(frame.Weight);
					for (int v = 0; v < source.VertexCount; v++)
					{
						float offset = positions[v][(int)axis] - center;
						float factor = MathX.Abs(offset) <= tolerance ? 0.5f : ((offset > 0f) == (side == 0) ? 1f : 0f);
						halfFrame.RawPositions[v] = frame.RawPositions[v] * factor;
						if (frame.RawNormals != null && halfFrame.RawNormals != null)
						{
							halfFrame.RawNormals[v] = frame.RawNormals[v] * factor;
						}
						if (frame.RawTangents != null && halfFrame.RawTangents != null)
						{
							halfFrame.RawTangents[v] = frame.RawTangents[v] * factor;
						}
					}
				}
			}
			return result;
		}, delegate
		{
			BlendShapeWeights.RemoveAt(index);
			BlendShapeWeights.Add(weight);
			BlendShapeWeights.Add(weight);
		});
	}

	/// <summary>
	/// A copy of the mesh without the blend shape, with it put into the vertices at the weight.
	/// </summary>
	private static MeshX WithoutBlendshape(MeshX source, int index, float weight)
	{
		MeshX result = new MeshX();
		result.Copy(source, null, shape => shape.Index != index);
		if (weight != 0f)
		{
			BlendShape shape = source.BlendShapes[index];
			Span<float3> positions = result.AccessRawPositions();
			for (int v = 0; v < positions.Length; v++)
			{
				shape.GetDeltas(weight, v, out float3 position, out float3 _, out float3 _);
				positions[v] += position;
			}
		}
		return result;
	}

	/// <summary>
	/// Makes a new mesh from the current one off the world thread, saves it and puts a static mesh
	/// of it in place of the current mesh; the weights are then changed to match.
	/// </summary>
	private async Task ReplaceMesh(Func<MeshX, MeshX> process, Action updateWeights)
	{
		MeshX source = MeshData;
		if (source == null)
		{
			return;
		}
		await default(ToBackground);
		MeshX result = process(source);
		Uri uri = await Engine.LocalDB.SaveAssetAsync(result, MeshX.Encoding.LZ4).ConfigureAwait(continueOnCapturedContext: false);
		await default(ToWorld);
		StaticMesh mesh = Slot.AttachComponent<StaticMesh>();
		mesh.URL.Value = uri;
		Mesh.Target = mesh;
		updateWeights();
	}
}
