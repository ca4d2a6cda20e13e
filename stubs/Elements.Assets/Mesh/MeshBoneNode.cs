// Replacement for Elements.Assets: MeshBoneNode, a bone of a skeleton built for a mesh, with its
// pose in the mesh's space and its place in the bone tree.
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	public class MeshBoneNode
	{
		public readonly string Name;

		/// <summary>
		/// The bone's transform from its own space to the mesh's space.
		/// </summary>
		public readonly float4x4 LocalToMeshSpace;

		public readonly MeshBoneNode Parent;

		public readonly List<MeshBoneNode> Children = new List<MeshBoneNode>();

		/// <summary>
		/// Makes the node and adds it to the parent's children.
		/// </summary>
		public MeshBoneNode(string name, float4x4 localToMeshSpace, MeshBoneNode parent)
		{
			Name = name;
			LocalToMeshSpace = localToMeshSpace;
			Parent = parent;
			parent?.Children.Add(this);
		}
	}
}
