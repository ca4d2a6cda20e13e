using System;
using Elements.Core;

namespace FenrefenEngine;

public partial class ContextMenu
{
	/// <summary>
	/// Adds an item whose press runs the action on the pressing user's machine only.
	/// </summary>
	public ContextMenuItem AddLocalActionItem(in LocaleString label, Uri icon, in colorX color, Action action)
	{
		ContextMenuItem item = AddItem(in label, icon, color);
		item.Button.LocalPressed += delegate
		{
			action();
		};
		return item;
	}
}
