using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A dialog that lists items (BrowserItem buttons) the user can select and open.
/// </summary>
public abstract class BrowserDialog : Component
{
	public readonly SyncRef<BrowserItem> SelectedItem;

	/// <summary>
	/// With selection off, a single press opens an item.
	/// </summary>
	[DefaultValue(true)]
	public readonly Sync<bool> AllowSelect;

	/// <summary>
	/// Only the user who made the dialog works it.
	/// </summary>
	public bool CanInteract(User user)
	{
		return user != null && this.GetAllocatingUser() == user;
	}
}
