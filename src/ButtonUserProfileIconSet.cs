/*
 * Sets the user's profile icon from a texture held in the local user's grabber. On a press in
 * userspace by a signed-in user, it looks for a static texture on a grabbed object and shows that
 * texture's URL on every registered login manager at once. It then uploads the texture as the new
 * cloud icon and replaces the shown URL with the returned one. IsUpdating stays true while the
 * task runs.
 */
using System;
using System.Linq;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions/Specialized" })]
public class ButtonUserProfileIconSet : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly RawOutput<bool> IsUpdating;

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (!(base.World != Userspace.UserspaceWorld) && !(base.Engine.Cloud.Session.CurrentUserID == null))
		{
			Grabber localUserGrabberWithItems = UserHelper.GetLocalUserGrabberWithItems(base.World, eventData.source.Slot);
			UniLog.Log("Profile Icon Set: Grabber = " + localUserGrabberWithItems);
			if (localUserGrabberWithItems == null)
			{
				return;
			}
			foreach (IGrabbable grabbedObject in localUserGrabberWithItems.GrabbedObjects)
			{
				// Prefers an AssetProxy texture anywhere under the grabbed slot, otherwise the
				// first ReferenceProxy whose target is a static texture.
				StaticTexture2D texture2D = (grabbedObject.Slot.GetComponentInChildren<AssetProxy<Texture2D>>()?.AssetReference.Target as StaticTexture2D) ?? grabbedObject.Slot.GetComponentsInChildren<ReferenceProxy>().Select((ReferenceProxy r) => r.Reference.Target as StaticTexture2D).FirstOrDefault((StaticTexture2D r) => r != null);
				if (texture2D?.URL.Value == null)
				{
					// Only the first grabbed object is examined: if it has no texture URL, the
					// loop stops instead of trying the next object.
					break;
				}
				RunInUpdateScope(delegate
				{
					IsUpdating.Value = true;
				});
				StartTask(async delegate
				{
					try
					{
						foreach (UserLoginManager loginManager in base.World.GetGloballyRegisteredComponents<UserLoginManager>())
						{
							loginManager.CurrentProfileIcon.Value = texture2D.URL.Value;
						}
						Uri uri = await base.Engine.Cloud.Profile.SetNewUserIcon(texture2D.Asset, base.Engine);
						foreach (UserLoginManager loginManager in base.World.GetGloballyRegisteredComponents<UserLoginManager>())
						{
							loginManager.CurrentProfileIcon.Value = uri;
						}
					}
					catch (Exception ex)
					{
						// After a failure, the error is logged and IsUpdating is still cleared
						// below, but the login managers keep whatever URL they were last given.
						UniLog.Error("Profile Icon Set: Exception setting icon:\n" + ex, stackTrace: true);
					}
					RunInUpdateScope(delegate
					{
						IsUpdating.Value = false;
					});
				});
				break;
			}
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
