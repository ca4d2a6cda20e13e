/*
 * Attaches a Grabbable to the slot, or reuses an existing one, and overwrites its Scalable flag.
 */
namespace FenrefenEngine
{
	public static class GrabbableExtensions
	{
		public static Grabbable MakeGrabbable(this Slot slot, bool scalable = true)
		{
			Grabbable grabbable = slot.GetComponentOrAttach<Grabbable>();
			grabbable.Scalable.Value = scalable;
			return grabbable;
		}
	}
}
