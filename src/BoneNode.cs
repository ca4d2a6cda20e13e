/*
 * Builds trees of BoneNode from a set of bone slots, linking each bone to its nearest ancestor
 * slot that is also in the set. It also offers queries over a tree, merges bones that sit at the
 * same position, and prints a tree as dash-indented text. ConstructBoneNodeHiearchies fills the
 * dictionary, SetupNodeRelationships links parents and children, and the nodes left without a
 * parent are returned as roots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
	public class BoneNode
	{
		public readonly Slot bone;

		public BoneNode parent;

		public BodyNode boneType;

		public readonly List<BoneNode> children = new List<BoneNode>();

		public BoneNode(Slot bone)
		{
			this.bone = bone;
		}

		public BoneNode(Slot bone, BodyNode boneType)
		{
			this.bone = bone;
			this.boneType = boneType;
		}

		public override string ToString()
		{
			return ToString((BoneNode b) => b.bone.Name + $" ({b.boneType})");
		}

		public string ToString(Func<BoneNode, string> namePrinter)
		{
			StringBuilder stringBuilder = new StringBuilder();
			GenerateString(0, stringBuilder, namePrinter);
			return stringBuilder.ToString();
		}

		private void GenerateString(int level, StringBuilder str, Func<BoneNode, string> namePrint)
		{
			// Each depth level adds one dash, so a grandchild's line starts with two.
			for (int i = 0; i < level; i++)
			{
				str.Append("-");
			}
			str.AppendLine(namePrint(this));
			foreach (BoneNode child in children)
			{
				child.GenerateString(level + 1, str, namePrint);
			}
		}

		public bool HasParent(BodyNode node)
		{
			if (parent == null)
			{
				return false;
			}
			if (parent.boneType == node)
			{
				return true;
			}
			return parent.HasParent(node);
		}

		public bool HasChild(BodyNode node)
		{
			foreach (BoneNode child in children)
			{
				if (child.boneType == node || child.HasChild(node))
				{
					return true;
				}
			}
			return false;
		}

		public bool HasBone(Slot bone)
		{
			if (bone == this.bone)
			{
				return true;
			}
			foreach (BoneNode child in children)
			{
				if (child.HasBone(bone))
				{
					return true;
				}
			}
			return false;
		}

		public void CollapseBonesAtSamePosition(float minDistance = 1E-05f)
		{
			// Children are handled first and in reverse order. A child that collapses removes
			// itself from this list and appends its own children to the end, and those children
			// were already processed.
			for (int i = children.Count - 1; i >= 0; i--)
			{
				children[i].CollapseBonesAtSamePosition(minDistance);
			}
			if (parent == null)
			{
				return;
			}
			float3 parentPosition = parent.bone.GlobalPosition;
			float3 bonePosition = bone.GlobalPosition;
			// A bone closer than minDistance to its parent is dropped from the parent's children,
			// and its children are moved to that parent. Its own parent field keeps its old value.
			if (MathX.Distance(in parentPosition, in bonePosition) < minDistance)
			{
				parent.children.Remove(this);
				foreach (BoneNode child in children)
				{
					child.parent = parent;
					parent.children.Add(child);
				}
			}
		}

		public static void SetupNodeRelationships(Dictionary<Slot, BoneNode> nodes)
		{
			foreach (KeyValuePair<Slot, BoneNode> node in nodes)
			{
				Slot parent = node.Key.Parent;
				// Climbs until the root slot, skipping slots that are not in the set. A bone with
				// no listed ancestor stays a root.
				while (!parent.IsRootSlot)
				{
					if (nodes.TryGetValue(parent, out var value))
					{
						value.children.Add(node.Value);
						node.Value.parent = value;
						break;
					}
					parent = parent.Parent;
				}
			}
		}

		public static List<BoneNode> ConstructBoneNodeHiearchies(IEnumerable<Slot> bones)
		{
			Dictionary<Slot, BoneNode> nodes = new Dictionary<Slot, BoneNode>();
			foreach (Slot bone in bones)
			{
				if (bone != null)
				{
					// Null slots are skipped, and Dictionary.Add throws on a duplicate slot.
					nodes.Add(bone, new BoneNode(bone));
				}
			}
			return ConstructBoneNodeHiearchies(nodes);
		}

		public static List<BoneNode> ConstructBoneNodeHiearchies(Dictionary<Slot, BoneNode> nodes)
		{
			SetupNodeRelationships(nodes);
			return (from n in nodes
				where n.Value.parent == null
				select n.Value).ToList();
		}
	}
}
