/*
 * On a press in userspace by a signed-in user, reads the cloud variable holding the user's
 * favorite avatar, fetches that record, and tries to equip it. The lookup and fetch run in a
 * background task, so the equip happens after the press returns.
 */
using System;
using Elements.Core;
using FenrefenEngine.Store;
using FenrefenEngine.UIX;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions/Specialized" })]
public class ButtonEquipFavoriteAvatar : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (!base.World.IsUserspace() || !Cloud.Session.IsUserSignedIn)
		{
			return;
		}
		// The focused world is captured before the task starts, so a focus change during the cloud
		// calls does not change where the avatar is equipped.
		World focusedWorld = base.Engine.WorldManager.FocusedWorld;
		StartTask(async delegate
		{
			Uri recordURL = (await base.Engine.Cloud.Variables.Read<Uri>(Cloud.CurrentUserID, Cloud.Platform.FavoriteVariable(FavoriteEntity.Avatar)))?.Entity;
			// A missing variable or one with no URI ends the task silently, as does a failed
			// record fetch.
			if (recordURL == null)
			{
				return;
			}
			CloudResult<Record> result = await base.Engine.RecordManager.FetchRecord(recordURL);
			if (result.IsOK)
			{
				AvatarHelper.TryEquipAvatar(focusedWorld, result.Entity);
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
