/*
 * A browser entry that stands for either a record or a record directory. Opening it spawns the
 * record, or else slides the inventory to the directory; when both are set, Item wins.
 */
using Elements.Core;
using FenrefenEngine.Store;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class InventoryItemUI : BrowserItem
{
	internal Record Item;

	internal RecordDirectory Directory;

	// Falls back to an italic placeholder when neither the record nor the directory is set.
	public string ItemName => Item?.Name ?? Directory?.Name ?? "<i>unnamed</i>";

	public InventoryBrowser Inventory => (InventoryBrowser)(object)base.Browser.Target;

	public override void Open()
	{
		if (Item != null)
		{
			Inventory.Spawn(Item);
		}
		else if (Directory != null)
		{
			Inventory.Open(Directory, SlideSwapRegion.Slide.Left);
		}
	}
}
