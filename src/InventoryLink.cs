/*
 * Holds a target URI and offers a context-menu entry that copies that URI to the clipboard.
 */
using System;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Cloud" })]
public class InventoryLink : Component, IContextMenuItemSource
{
	[OldName("Name")]
	public readonly Sync<string> TargetName;

	public readonly Sync<Uri> Target;

	public string SingleItemKey => "CopyLink";

	public bool KeepFirstSingleItem => false;

	public void GenerateMenuItems(ContextMenu menu, System.Collections.Generic.List<IContextMenuItemSource> allSources)
	{
		// The entry is added only when all of these hold: a target is set, this component is
		// enabled, and no other enabled InventoryLink appears among the menu's sources.
		if (!(Target.Value == null) && Enabled && !System.Linq.Enumerable.Any(allSources, (IContextMenuItemSource s) => (object)s != this && ((s as InventoryLink)?.Enabled).GetValueOrDefault()))
		{
			menu.AddItem("Interaction.CopyLink".AsLocaleKey(), OfficialAssets.Graphics.Icons.General.Chainlink, new colorX(0.1f, 1f, 0.8f, 1f, ColorProfile.sRGB), OnCopyLink);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnCopyLink(IButton button, ButtonEventData eventData)
	{
		// A null target copies an empty string.
		base.InputInterface.Clipboard.SetText(Target.Value?.ToString() ?? "");
	}
}
