/*
 * Searches depth-first for the first AvatarObjectSlot with the given node, checking a slot's own
 * components before its children in index order, and returns null if none match.
 */
namespace FenrefenEngine.CommonAvatar;

public static class AvatarObjectSlotExtensions
{
	public static AvatarObjectSlot FindSlotForNodeInChildren(this Slot slot, Renderite.Shared.BodyNode node)
	{
		foreach (Component component in slot.Components)
		{
			if (component is AvatarObjectSlot objectSlot && objectSlot.Node.Value == node)
			{
				return objectSlot;
			}
		}
		for (int i = 0; i < slot.ChildrenCount; i++)
		{
			AvatarObjectSlot avatarObjectSlot = FindSlotForNodeInChildren(slot[i], node);
			if (avatarObjectSlot != null)
			{
				return avatarObjectSlot;
			}
		}
		return null;
	}
}
