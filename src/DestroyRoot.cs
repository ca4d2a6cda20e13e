/*
 * Marks a slot as a destroy root. GetDestroyRoot searches the parents for one and falls back to
 * the slot itself.
 */
namespace FenrefenEngine;

[Category("Transform/Tagging")]
public class DestroyRoot : Component, IDestroyRoot
{
}
public static class DestroyRootExtensions
{
	public static Slot GetDestroyRoot(this Slot slot)
	{
		return slot.GetComponentInParentsUntilBlock((IDestroyRoot r) => r.Enabled)?.Slot ?? slot;
	}
}
