using System.Threading.Tasks;

namespace FenrefenEngine;

public static partial class ContextMenuExtensions
{
	/// <summary>
	/// Opens the user's context menu for the summoner at the pointer and returns it to be filled;
	/// null when the user has no menu.
	/// </summary>
	public static async Task<ContextMenu> OpenContextMenu(this User user, IWorldElement summoner, Slot pointer, ContextMenuOptions options = default(ContextMenuOptions))
	{
		ContextMenu menu = GetUserContextMenu(user);
		if (menu == null)
		{
			return null;
		}
		await menu.OpenMenu(summoner, pointer, options);
		return menu;
	}
}
