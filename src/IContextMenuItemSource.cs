using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// An item source added to a context menu
/// </summary>
public interface IContextMenuItemSource
{
	/// <summary>
	/// allSources lets each source see every other source on the same menu.
	/// </summary>
	void GenerateMenuItems(ContextMenu menu, List<IContextMenuItemSource> allSources);

	string SingleItemKey { get; }

	bool KeepFirstSingleItem { get; }
}
