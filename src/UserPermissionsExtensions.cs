/*
 * Convenience checks on a User that each read one UserPermissions flag through CheckPermission,
 * always passing null for ownerIsWarden. Silencing, kicking, banning and assigning roles return
 * true for the host without any lookup. Edit mode, respawn and seeing other roles always go
 * through the permission check.
 */
using SkyFrost.Base;

namespace FenrefenEngine;

public static class UserPermissionsExtensions
{
	public static bool CanEnableEditMode(this User user)
	{
		return user.CheckPermission<UserPermissions>((UserPermissions p) => p.AllowEnableEditMode, ownerIsWarden: null);
	}

	public static bool CanRespawn(this User user)
	{
		return user.CheckPermission<UserPermissions>((UserPermissions p) => p.AllowRespawn, ownerIsWarden: null);
	}

	public static bool CanSilence(this User user)
	{
		if (!user.IsHost)
		{
			return user.CheckPermission<UserPermissions>((UserPermissions p) => p.AllowSilence, ownerIsWarden: null);
		}
		return true;
	}

	public static bool CanKick(this User user)
	{
		if (!user.IsHost)
		{
			return user.CheckPermission<UserPermissions>((UserPermissions p) => p.AllowKick, ownerIsWarden: null);
		}
		return true;
	}

	public static bool CanBan(this User user)
	{
		if (!user.IsHost)
		{
			return user.CheckPermission<UserPermissions>((UserPermissions p) => p.AllowBan, ownerIsWarden: null);
		}
		return true;
	}

	public static bool CanAssignRoles(this User user)
	{
		if (!user.IsHost)
		{
			return user.CheckPermission<UserPermissions>((UserPermissions p) => p.AllowAssignRoles, ownerIsWarden: null);
		}
		return true;
	}

	public static bool CanSeeOtherRoles(this User user)
	{
		// Uses the derived CanLocalUserSeeOtherRoles, so permission to assign roles or being the
		// authority also grants visibility.
		return user.CheckPermission<UserPermissions>((UserPermissions p) => p.CanLocalUserSeeOtherRoles, ownerIsWarden: null);
	}
}
