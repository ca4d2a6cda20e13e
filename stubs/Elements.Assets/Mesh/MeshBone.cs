// Replacement for Elements.Assets' mesh bone type: a bone of a skinned MeshX with its bind pose.
using Elements.Core;

namespace Elements.Assets
{
	public class MeshBone
	{
		public MeshX Mesh { get; }

		public int Index { get; internal set; }

		public string Name { get; set; }

		/// <summary>
		/// The matrix from mesh space into the bone's space at bind time.
		/// </summary>
		public float4x4 BindPose { get; set; } = float4x4.Identity;

		internal MeshBone(MeshX mesh, int index, string name)
		{
			Mesh = mesh;
			Index = index;
			Name = name;
		}

		public override string ToString() => $"MeshBone {Index}: {Name}";
	}
}
