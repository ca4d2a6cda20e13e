using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// What a role may do to move itself: which locomotion modules it may use, whether and how far it
/// may scale, and whether it may jump to other users.
/// </summary>
[Category("Permissions")]
public class LocomotionPermissions : PermissionsComponent
{
	public readonly Sync<ListFilterMode> LocomotionModuleListMode;

	public readonly SyncTypeList LocomotionModules;

	public readonly Sync<PermissionState> Scaling;

	public readonly Sync<float> MinScale;

	public readonly Sync<float> MaxScale;

	public readonly Sync<PermissionState> JumpToUsers;

	protected override void OnAwake()
	{
		base.OnAwake();
		// An empty blacklist allows every module; the scale range is the controller's own hard limit.
		LocomotionModuleListMode.Value = ListFilterMode.Blacklist;
		MinScale.Value = 1E-06f;
		MaxScale.Value = 1E+16f;
	}

	private static bool IsAllowed(PermissionState state, User user)
	{
		return state == PermissionState.Allow || (state == PermissionState.EditModeOnly && user != null && user.EditMode);
	}

	/// <summary>
	/// No module (none active) is always allowed.
	/// </summary>
	public bool CanUseLocomotion(ILocomotionModule module, User user)
	{
		if (module == null)
		{
			return true;
		}
		bool listed = LocomotionModules.Contains(module.GetType());
		return LocomotionModuleListMode.Value == ListFilterMode.Whitelist ? listed : !listed;
	}

	public bool CanUseAnyLocomotion(LocomotionController controller, User user)
	{
		foreach (ILocomotionModule module in controller.LocomotionModules)
		{
			if (module != null && CanUseLocomotion(module, user))
			{
				return true;
			}
		}
		return false;
	}

	public bool CanJumpToUser(User user, User targetUser)
	{
		return IsAllowed(JumpToUsers.Value, user);
	}

	/// <summary>
	/// Keeps the scale in the allowed range; without scaling rights the user keeps the scale it has.
	/// </summary>
	public float ClampScale(float scale, User user)
	{
		if (!IsAllowed(Scaling.Value, user))
		{
			return user?.Root?.GlobalScale ?? scale;
		}
		return MathX.Clamp(scale, MinScale.Value, MaxScale.Value);
	}

	public override bool ValidatesType(Type type)
	{
		return typeof(LocomotionController).IsAssignableFrom(type);
	}

	public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.CleanupOnly;

	public override void Cleanup(User user, Worker worker)
	{
		((LocomotionController)worker).ValidateLocomotionMode();
	}

	public override bool Validate(User user, Worker worker)
	{
		return CanUseLocomotion(((LocomotionController)worker).ActiveModule, user);
	}
}
