/*
 * Reports whether the local user may jump to a user, requiring every locomotion permission on that
 * user to allow it.
 */
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

public static class LocomotionPermissionsExtensions
{
	public static bool CanJumpToUser(this User targetUser)
	{
		return targetUser.Permissions.CheckAll((LocomotionPermissions p) => p.CanJumpToUser(targetUser.LocalUser, targetUser));
	}
}
