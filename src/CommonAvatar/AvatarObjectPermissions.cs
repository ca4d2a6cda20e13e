/*
 * Checks whether a user may equip an avatar object. During validation, it kicks a user whose last
 * change to an equipping slot's Equipped value results in an equip that check rejects.
 */
using System;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Permissions" })]
public class AvatarObjectPermissions : PermissionsComponent
{
	public readonly TagFilter Tags;

	public bool CanEquip(IAvatarObject avatarObject, User user)
	{
		// A default spectator with the lowest role can never equip anything.
		if (user != null && user.DefaultSpectator && user.Role == Permissions.LowestRole)
		{
			return false;
		}
		// The object passes if its slot matches the tag filter or if this user is its explicitly
		// allowed user. Otherwise, an empty tag list defers to the world's AllowSwappingAvatars
		// permission, and a non-empty list refuses.
		if (!Tags.ValidateTag(avatarObject.Slot) && (avatarObject.ExplicitlyAllowedUser == null || avatarObject.ExplicitlyAllowedUser != user))
		{
			if (Tags.List.Count == 0)
			{
				return base.World.Permissions.CheckAll((WorldPermissions p) => p.AllowSwappingAvatars, user: user, noValidatorState: false);
			}
			return false;
		}
		return true;
	}

	public override bool ValidatesType(Type type)
	{
		return typeof(IAvatarObject).IsAssignableFrom(type);
	}

	public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.KickUser;

	public override void Cleanup(User user, Worker worker)
	{
	}

	public override bool Validate(User user, Worker worker)
	{
		if (worker is IAvatarObject avatarObject && avatarObject.EquippingSlot != null && avatarObject.EquippingSlot.Equipped.WasLastModifiedBy(user) && !CanEquip(avatarObject, avatarObject.EquippingSlot.Slot.ActiveUser))
		{
			if (user.IsHost)
			{
				throw new InvalidOperationException($"Failed avatar object validation on host! User: {user}\nPermission: {this}\nObject slot: {avatarObject}\n" + $"EquippingSlot: {avatarObject.EquippingSlot}\nLast modified by: {avatarObject.EquippingSlot.Equipped.LastModifyingUser}\n");
			}
			user.Kick(User.KickRequestState.KickAndRevokeInvite);
			return false;
		}
		return true;
	}
}
