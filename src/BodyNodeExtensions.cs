/*
 * Looks up the slot for a user's body node. It first asks the BipedRig under the user's root slot,
 * then searches the root's children for that node, and returns null when the user has no root or
 * the node is NONE.
 */
using FenrefenEngine.CommonAvatar;
using Renderite.Shared;

namespace FenrefenEngine;

public static class BodyNodeExtensions
{
	public static Slot? GetBodyNodeSlot(this User user, BodyNode node)
	{
		if (user?.Root?.Slot is not { } rootSlot)
			return null;

		if (node == BodyNode.NONE)
			return null;

		var bipedRig = rootSlot.GetComponentInChildren<BipedRig>();
		if (bipedRig?.TryGetBone(node) is { } bone)
			return bone;

		var slot = rootSlot.FindSlotForNodeInChildren(node);
		if (slot is not null)
			return slot.Slot;

		return null;
	}
}
