using System;

namespace FenrefenEngine;

public partial class UserspaceRadiantDash
{
	/// <summary>
	/// Opens the dash on the contacts screen with the user's contact selected.
	/// </summary>
	public void OpenContact(string userId)
	{
		if (!OpenScreen<ContactsDialog>())
		{
			return;
		}
		RunInUpdates(1, () => World.GetGloballyRegisteredComponent<ContactsDialog>()?.SelectContact(userId));
	}

	/// <summary>
	/// Opens the dash on the inventory, in the signed-in user's folder at the path.
	/// </summary>
	public void OpenInventoryAtPath(string path)
	{
		if (!OpenScreen<InventoryBrowser>())
		{
			return;
		}
		RunInUpdates(1, delegate
		{
			string owner = Cloud?.CurrentUserID;
			if (owner != null)
			{
				InventoryBrowser.CurrentUserspaceInventory?.Open(new RecordDirectory(owner, path, Engine), UIX.SlideSwapRegion.Slide.None);
			}
		});
	}

	/// <summary>
	/// Opens the dash on the legacy screen that shows T; false when the dash has none.
	/// </summary>
	private bool OpenScreen<T>() where T : Component, new()
	{
		LegacyRadiantScreenWrapper<T> screen = Dash?.GetScreen<LegacyRadiantScreenWrapper<T>>();
		if (screen == null)
		{
			return false;
		}
		Open = true;
		return Dash.SwitchTo(screen);
	}
}
