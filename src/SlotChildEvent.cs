/*
 * Delegate receiving a slot and a child slot.
 */
namespace FenrefenEngine
{
	public delegate void SlotChildEvent(Slot slot, Slot child);
}
