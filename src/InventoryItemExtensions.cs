/*
 * Unpacks the slot's InventoryItem when it has one; otherwise it returns the slot unchanged, and a
 * null slot stays null.
 */
namespace FenrefenEngine;

public static class InventoryItemExtensions
{
	public static Slot UnpackInventoryItem(this Slot slot, bool preservePosition = false)
	{
		return slot?.GetComponent<InventoryItem>()?.Unpack(preservePosition) ?? slot;
	}
}
