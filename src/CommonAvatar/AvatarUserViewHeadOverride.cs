namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// Worn on an avatar, tells the wearer's pose controller that the avatar overrides where the view
/// sits on the head. It registers on equip and unregisters on dequip or destruction.
/// </summary>
[Category(new[] { "Users/Common Avatar System" })]
public class AvatarUserViewHeadOverride : Component, IAvatarObjectComponent
{
	private UserPoseController _registeredController;

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		Unregister();
		_registeredController = slot.Slot.ActiveUserRoot?.GetRegisteredComponent<UserPoseController>();
		_registeredController?.RegisterOverride(this);
	}

	public void OnDequip(AvatarObjectSlot slot)
	{
		Unregister();
	}

	protected override void OnDestroy()
	{
		Unregister();
		base.OnDestroy();
	}

	private void Unregister()
	{
		_registeredController?.UnregisterOverride(this);
		_registeredController = null;
	}
}
