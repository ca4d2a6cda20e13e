namespace FenrefenEngine;

public partial class ContextMenuItem
{
	/// <summary>
	/// Closes the menu holding this item once the item is pressed (after the item's own action).
	/// </summary>
	public ContextMenuItem WithAutoClose()
	{
		Button.LocalPressed += delegate
		{
			Slot.GetComponentInParents<ContextMenu>()?.Close();
		};
		return this;
	}
}
