/*
 * Delegate receiving a slot and a component.
 */
namespace FenrefenEngine
{
	public delegate void SlotComponentEvent(Slot slot, Component component);
}
