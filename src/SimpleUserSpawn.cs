/*
 * On the world authority, gives each joining non-headless user a new user root slot, optionally
 * builds an avatar with an IAvatarBuilder on this slot, and then places the user through
 * SpawnHelper. When the user leaves, their root slot is destroyed.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Users" })]
public class SimpleUserSpawn : Component
{
	public override void OnUserSpawn(User user)
	{
		if (base.World.IsAuthority && user.HeadDevice != Renderite.Shared.HeadOutputDevice.Headless)
		{
			// An existing root means another spawner already handled this user, so spawning again
			// would make a second root.
			if (user.Root != null)
			{
				UniLog.Warning("User " + user.UserName + " already has a UserRoot. Do you have multiple instances of SimpleUserSpawn?");
				return;
			}
			Debug.Log($"Spawning User {user.UserName} ({user.ReferenceID})");
			Slot slot = base.World.AddSlot($"User {user.UserName.SanitizeFormatTags()} ({user.ReferenceID})");
			// Non-persistent, so user roots are not saved with the world.
			slot.PersistentSelf = false;
			UserRoot userRoot = slot.AttachComponent<UserRoot>();
			userRoot.ActiveUser = user;
			Slot.GetComponent<IAvatarBuilder>()?.BuildAvatar(userRoot);
			SpawnHelper.Spawn(userRoot);
		}
	}

	public override void OnUserLeft(User user)
	{
		if (base.World.IsAuthority)
		{
			user.Root?.Slot.DestroyPreservingAssets();
		}
	}
}
