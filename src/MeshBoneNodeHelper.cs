/*
 * Turns bone hierarchies into one flat list of mesh bone nodes. Each node carries its bone's name,
 * the bone's local-to-mesh-space matrix and its parent node. The optional mapping records which
 * source BoneNode produced each new node.
 */
using Elements.Assets;
using Elements.Core;
using System.Collections.Generic;

namespace FenrefenEngine;

public static class MeshBoneNodeHelper
{
	public static List<MeshBoneNode> Construct(List<BoneNode> hierarchies, Slot meshSpace, Dictionary<MeshBoneNode, BoneNode> mapping = null)
	{
		List<MeshBoneNode> nodes = new List<MeshBoneNode>();
		foreach(BoneNode hierarchy in hierarchies)
		{
			// Each hierarchy root starts with a null parent.
			ConstructRecursive(nodes, hierarchy, null, meshSpace, mapping);
		}
		return nodes;
	}

	private static void ConstructRecursive(List<MeshBoneNode> nodes, BoneNode root, MeshBoneNode parent, Slot meshSpace, Dictionary<MeshBoneNode, BoneNode> mapping = null)
	{
		float4x4 localToSpaceMatrix = root.bone.GetLocalToSpaceMatrix(meshSpace);
		MeshBoneNode meshBoneNode = new MeshBoneNode(root.bone.Name, localToSpaceMatrix, parent);
		// The node is added before its children are visited, so a parent always comes before its
		// descendants in the list.
		nodes.Add(meshBoneNode);
		// A null mapping skips recording.
		mapping?.Add(meshBoneNode, root);
		if (root.children != null)
		{
			foreach (BoneNode child in root.children)
			{
				ConstructRecursive(nodes, child, meshBoneNode, meshSpace, mapping);
			}
		}
	}
}
