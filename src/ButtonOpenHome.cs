/*
 * Opens a home world when pressed. With GroupOwnerId set, it opens that group's "R-Home" record.
 * Otherwise it opens the user's favorite home, or the user's own "R-Home" record if no favorite is
 * set. The world opens as independent, and once it has opened its parent is cleared.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions/Specialized" })]
public class ButtonOpenHome : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly SyncTime LastOpened;

	public readonly Sync<string> GroupOwnerId;

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		// A blank or whitespace-only GroupOwnerId counts as unset. The default access level is LAN
		// when home announcing on LAN is enabled, and Private otherwise.
		WorldStartSettings info = new WorldStartSettings(string.IsNullOrWhiteSpace(GroupOwnerId.Value) ? (Cloud.Profile.GetCurrentFavorite(FavoriteEntity.Home) ?? Cloud.Platform.GetRecordUri(Cloud.CurrentUserID, "R-Home")) : Cloud.Platform.GetRecordUri(GroupOwnerId.Value, "R-Home"))
		{
			GetExisting = true,
			Relation = Userspace.WorldRelation.Independent,
			DefaultAccessLevel = (Userspace.AnnounceHomeOnLAN ? SessionAccessLevel.LAN : SessionAccessLevel.Private),
			FetchedWorldName = "Worlds.Home".AsLocaleKey()
		};
		StartTask(async delegate
		{
			World world = await Userspace.OpenWorld(info).ConfigureAwait(continueOnCapturedContext: false);
			if (world != null)
			{
				// OpenWorld may return null, so the parent is cleared only when a world actually
				// came back.
				world.Parent = null;
			}
		});
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
