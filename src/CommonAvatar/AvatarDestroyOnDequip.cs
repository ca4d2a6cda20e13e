namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// Destroys the slot it is on once the avatar object it belongs to is dequipped (e.g. a default
/// headset or view visual loaded only to fill an empty node).
/// </summary>
[Category(new string[] { "Users/Common Avatar System" })]
public class AvatarDestroyOnDequip : Component, IAvatarObjectComponent
{
	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
	}

	public void OnDequip(AvatarObjectSlot slot)
	{
		// Destroyed after the dequip finishes, so the object can still let go of its slot.
		RunSynchronously(delegate
		{
			if (!Slot.IsDestroyed)
			{
				Slot.Destroy();
			}
		});
	}
}
