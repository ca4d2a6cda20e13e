/*
 * Equips a record's avatar for the local user. Within a synchronous world callback it requires
 * swap permission and a passing CheckAll for empty tag lists on avatar-object permissions, else
 * shows a red notification. Otherwise it loads the record into a new slot and equips it one update
 * later.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public static class AvatarHelper
{
	public static void TryEquipAvatar(this World world, IRecord record)
	{
		world.RunSynchronously(delegate
		{
			if (!world.CanSwapAvatar())
			{
				NotificationMessage.SpawnTextMessage("Permissions.NotAllowedToSwapAvatar".AsLocaleKey(), colorX.Red, 0.5f, 3f, 0.35f, 0.5f, 0.15f, 0.2f);
			}
			else if (!world.Permissions.CheckAll((FenrefenEngine.CommonAvatar.AvatarObjectPermissions m) => m.Tags.List.Count == 0))
			{
				NotificationMessage.SpawnTextMessage("Permissions.NotAllowedToSwapAvatar".AsLocaleKey(), colorX.Red, 0.5f, 3f, 0.35f, 0.5f, 0.15f, 0.2f);
			}
			else
			{
				Slot s = world.RootSlot.LocalUserSpace.AddSlot("AvatarSpawn");
				s.StartTask(async delegate
				{
					await s.LoadObjectAsync(record);
					// An inventory item is unpacked and its slot equipped; any other loaded object
					// equips the spawn slot itself.
					Slot slot = s.GetComponent<InventoryItem>()?.Unpack() ?? s;
					world.RunInUpdates(1, delegate
					{
						FenrefenEngine.CommonAvatar.AvatarManager avatarManager = world.LocalUser.Root.GetRegisteredComponent<FenrefenEngine.CommonAvatar.AvatarManager>();
						avatarManager.ClearEquipped();
						avatarManager.Equip(slot);
					});
				});
			}
		}, false);
	}
}
