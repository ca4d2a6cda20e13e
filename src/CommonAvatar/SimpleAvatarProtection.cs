namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// Keeps an avatar (or any item) for the user who protected it: only that user can equip it, bake
/// it or save it. The owner is the local user when the component is attached; a user is matched
/// by user ID, or by machine ID when the owner had no user ID.
/// </summary>
[Category(new string[] { "Users/Common Avatar System" })]
public class SimpleAvatarProtection : Component, IItemPermissions
{
	public readonly Sync<string> OwnerUserId;

	public readonly Sync<string> OwnerMachineId;

	/// <summary>
	/// Only the owner can save the protected object.
	/// </summary>
	public bool CanSave => CanUse(LocalUser);

	protected override void OnAttach()
	{
		base.OnAttach();
		OwnerUserId.Value = LocalUser?.UserID;
		OwnerMachineId.Value = LocalUser?.MachineID;
	}

	/// <summary>
	/// Whether the user may use (equip, bake, save) the protected object.
	/// </summary>
	public bool CanUse(User user)
	{
		if (user == null)
		{
			return false;
		}
		if (!string.IsNullOrEmpty(OwnerUserId.Value))
		{
			return user.UserID == OwnerUserId.Value;
		}
		if (!string.IsNullOrEmpty(OwnerMachineId.Value))
		{
			return user.MachineID == OwnerMachineId.Value;
		}
		// Neither was known when it was attached: nobody owns it.
		return true;
	}
}
