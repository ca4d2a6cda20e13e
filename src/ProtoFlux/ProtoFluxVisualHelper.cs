/*
 * Extension methods that pack and unpack node visuals. A node's visual lives in a child slot named
 * "<NODE_UI>", and a node counts as packed when that child is absent. Packing moves every node of
 * a group under one root and destroys its visual. Unpacking calls EnsureVisual on every node under
 * a slot.
 */
using System.Collections.Generic;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux;

public static partial class ProtoFluxVisualHelper
{
	public static bool IsPacked(this ProtoFluxNode node)
	{
		return !node.HasActiveVisual();
	}

	public static bool HasActiveVisual(this ProtoFluxNode node)
	{
		return node.GetVisualSlot() != null;
	}

	public static Slot? GetVisualSlot(this ProtoFluxNode node)
	{
		return node.Slot.FindChild("<NODE_UI>");
	}

	public static ProtoFluxNodeVisual? GetVisual(this ProtoFluxNode node)
	{
		// The visual slot is filtered to the visual whose Node targets this node.
		return node.GetVisualSlot()?.GetComponent((ProtoFluxNodeVisual v) => v.Node.Target == node);
	}

	public static void RemoveVisual(this ProtoFluxNode node)
	{
		node.Slot.FindChild("<NODE_UI>")?.Destroy();
	}

	public static void Pack(this ProtoFluxNode startNode, Slot root)
	{
		startNode.Group.Pack(root);
	}

	public static void Pack(this ProtoFluxNodeGroup group, Slot root)
	{
		var nodes = group.Nodes;
		foreach (ProtoFluxNode node in nodes)
		{
			// Parent is only reassigned when it differs.
			if (node.Slot.Parent != root)
			{
				node.Slot.Parent = root;
			}
			node.RemoveVisual();
		}
	}

	public static void PackInPlace(this ProtoFluxNode startNode)
	{
		(from item in startNode.Group.AsSingleItemEnumerable()
			select item).PackInPlace(startNode);
	}

	public static void PackInPlace(this IEnumerable<ProtoFluxNodeGroup> groups, ProtoFluxNode startNode)
	{
		// Counts how many nodes sit under each parent, skipping the world root and the start
		// node's LocalUserSpace. For example, 3 nodes under A and 1 under B pick A; if nothing is
		// counted, the start node's parent is used.
		KeyCounter<Slot> keyCounter = new KeyCounter<Slot>();
		foreach (ProtoFluxNodeGroup group in groups)
		{
			foreach (ProtoFluxNode node in group.Nodes)
			{
				Slot parent = node.Slot.Parent;
				if (!parent.IsRootSlot && parent != startNode.LocalUserSpace)
				{
					keyCounter.Increment(parent);
				}
			}
		}
		Slot root = null;
		root = ((keyCounter.KeyCount != 0) ? keyCounter.FindItemWithHighestCount() : startNode.Slot.Parent);
		foreach (ProtoFluxNodeGroup group in groups)
		{
			group.Pack(root);
		}
	}

	public static void UnpackNodes(this Slot root)
	{
		var nodes = root.GetComponentsInChildren<ProtoFluxNode>();
		foreach (ProtoFluxNode node in nodes)
		{
			node.EnsureVisual();
		}
	}
}
