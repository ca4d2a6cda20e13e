/*
 * Slot extension helpers: collect name tags over a subtree, find the nearest common ancestor, move
 * a slot into another world by saving and pasting it, and guess a slot's hand side from components
 * and then from names.
 */
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;
namespace FenrefenEngine;

public static class SlotHelper
{
	public static HashSet<string> GenerateTags(this Slot slot)
	{
		HashSet<string> tags = new HashSet<string>();
		slot.GenerateTags(tags);
		return tags;
	}

	/// <summary>
	/// Walks depth first and fills one shared set, so tags repeated across descendants collapse
	/// into one entry.
	/// </summary>
	public static void GenerateTags(this Slot slot, HashSet<string> tags)
	{
		RecordTags.GenerateTagsFromName(slot.Name, tags);
		foreach (Slot child in slot.Children)
		{
			child.GenerateTags(tags);
		}
	}

	/// <summary>
	/// Folds the ancestor search pairwise from left to right; a single slot returns itself, and an
	/// empty array throws on slots[0].
	/// </summary>
	public static Slot GetNearestSharedParent(params Slot[] slots)
	{
		Slot currentParent = slots[0];
		for (int i = 1; i < slots.Length; i++)
		{
			currentParent = currentParent.GetNearestSharedParent(slots[i]);
		}
		return currentParent;
	}

	/// <summary>
	/// The deeper side climbs until the depths match, then the two sides climb in turn. Example:
	/// depths 3 and 1 move self up twice, then both climb until they meet.
	/// </summary>
	public static Slot GetNearestSharedParent(this Slot self, Slot other)
	{
		int selfDepth = self.HierachyDepth;
		int otherDepth = other.HierachyDepth;
		while (self != other)
		{
			if (selfDepth > otherDepth)
			{
				self = self.Parent;
				selfDepth--;
			}
			else
			{
				other = other.Parent;
				otherDepth--;
			}
		}
		return self;
	}

	/// <summary>
	/// Transforms are converted from the slot's world into userspace before pasting. The source is
	/// destroyed right after the paste job starts, keeping its assets.
	/// </summary>
	public static Job<Slot> TransferToWorld(this Slot slot, World targetWorld)
	{
		SavedGraph savedSlot = slot.SaveObject(DependencyHandling.CollectAssets);
		float3 globalPosition = WorldManager.TransferPoint(slot.GlobalPosition, slot.World, Userspace.UserspaceWorld);
		floatQ globalRotation = WorldManager.TransferRotation(slot.GlobalRotation, slot.World, Userspace.UserspaceWorld);
		float3 globalScale = WorldManager.TransferScale(slot.GlobalScale, slot.World, Userspace.UserspaceWorld);
		Job<Slot> copyTask = Userspace.Paste(savedSlot, slot, globalPosition, globalRotation, globalScale, targetWorld);
		slot.DestroyPreservingAssets();
		return copyTask;
	}

	/// <summary>
	/// Tries evidence in order: hand poser side, avatar pose node, biped rig bone, then name
	/// heuristics; returns null if none gives Left or Right.
	/// </summary>
	public static Chirality? TryDetermineChirality(this Slot slot)
	{
		HandPoser handPoser = slot.GetComponentInParents<HandPoser>();
		if (handPoser != null)
		{
			return (Chirality)handPoser.Side.Value;
		}

		CommonAvatar.AvatarPoseNode poseNode = slot.GetComponentInParents<CommonAvatar.AvatarPoseNode>();
		if (poseNode != null)
		{
			Chirality chirality = poseNode.Node.Value.GetChirality();
			if (chirality == Chirality.Left || chirality == Chirality.Right)
			{
				return chirality;
			}
		}
		BipedRig rig = slot.GetComponentInParents<BipedRig>();
		if (rig != null)
		{
			Slot curSlot = slot;
			// Checks each slot up to and including the rig's own slot, since the loop stops only
			// at that slot's parent.
			do
			{
				Chirality chirality = rig.GetBoneType(curSlot).GetChirality();
				if (chirality == Chirality.Left || chirality == Chirality.Right)
				{
					return chirality;
				}
				curSlot = curSlot.Parent;
			}
			while (curSlot != rig.Slot.Parent);
		}

		// The name search runs up to and including the object root.
		Slot root = slot.GetObjectRoot();
		Slot nameSlot = slot;
		do
		{
			string name = nameSlot.Name;
			List<string> tokens = NameHeuristicsHelper.SplitName(name);
			Chirality? chirality = NameHeuristicsHelper.NameToBoneChirality(name, tokens);
			if (chirality != null)
			{
				return chirality;
			}
			nameSlot = nameSlot.Parent;
		}
		while (nameSlot != root.Parent);
		return null;
	}
}
