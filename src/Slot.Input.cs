namespace FenrefenEngine;

public partial class Slot
{
	/// <summary>
	/// The world's root slot: destroying it only clears it, so it takes no undo point.
	/// </summary>
	public bool IsProtected => IsRootSlot;
}
