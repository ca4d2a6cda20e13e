/*
 * Delegate receiving a single slot.
 */
namespace FenrefenEngine
{
	public delegate void SlotEvent(Slot slot);
}
