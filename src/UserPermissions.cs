/*
 * Per-user permission component that both rejects and reverts changes to a target User's edit
 * mode, silence, kick, ban and role fields. Validate refuses a change when the user who last
 * modified a field lacks the matching Allow flag, and Cleanup resets those same fields. Hosts skip
 * the silence, kick and ban checks, and a violation defaults to a temporary ban. Flag edits in a
 * running, non-userspace world are logged, and OnLoading migrates data from older type versions.
 */
using System;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Permissions" })]
public class UserPermissions : PermissionsComponent
{
	public readonly Sync<bool> AllowEnableEditMode;
	public readonly Sync<bool> AllowRespawn;
	public readonly Sync<bool> AllowSilence;
	public readonly Sync<bool> AllowKick;
	public readonly Sync<bool> AllowBan;
	public readonly Sync<bool> AllowAssignRoles;
	public readonly Sync<bool> AllowSeeOtherRoles;


	public override int Version => 3;

	// True when assigning or seeing roles is allowed, or when this world instance is the
	// authority.
	public bool CanLocalUserSeeOtherRoles => AllowAssignRoles || AllowSeeOtherRoles || World.IsAuthority;

	public override bool ValidatesType(Type type) => typeof(User).IsAssignableFrom(type);

	public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.TempBanUser;

	protected override void OnAwake()
	{
		base.OnAwake();
		AllowEnableEditMode.Value = true;
		AllowSilence.Value = true;
		AllowKick.Value = true;
		AllowBan.Value = false;
		AllowRespawn.Value = true;
		AllowAssignRoles.Value = true;
		AllowSeeOtherRoles.Value = false;

		// Every flag reports to OnValueChange, which logs the new value and its last modifier.
		AllowEnableEditMode.OnValueChange += OnValueChange;
		AllowSilence.OnValueChange += OnValueChange;
		AllowKick.OnValueChange += OnValueChange;
		AllowBan.OnValueChange += OnValueChange;
		AllowRespawn.OnValueChange += OnValueChange;
		AllowAssignRoles.OnValueChange += OnValueChange;
		AllowSeeOtherRoles.OnValueChange += OnValueChange;
	}

	private void OnValueChange(SyncField<bool> syncField)
	{
		// Skips logging before the world is running, while loading, and in the userspace world, so
		// only live edits are logged.
		if (World.State != World.WorldState.Running || World.IsInitializingOrLoading || syncField.IsLoading || World == Userspace.UserspaceWorld)
		{
			return;
		}
		UniLog.Log($"{syncField.Name} changed to {syncField.Value}. Last Modifying User: {syncField.LastModifyingUser}", true);
	}

	public override void Cleanup(User user, Worker worker)
	{
		// The cast relies on the worker being a User, the type ValidatesType accepts.
		var targetUser = (User)worker;
		if (!AllowEnableEditMode)
		{
			targetUser.editMode.Value = false;
		}
		if (!user.IsHost)
		{
			// A silence set by a non-host is reverted when silencing is disallowed or the user
			// silenced themselves; the value is recomputed from Permissions.IsSilenced rather than
			// simply cleared.
			if (targetUser.silence.WasLastModifiedBy(user) && (!AllowSilence || targetUser == user))
			{
				targetUser.silence.Value = Permissions.IsSilenced(targetUser);
			}
			if (targetUser.kickRequest.WasLastModifiedBy(user) && !AllowKick)
			{
				targetUser.kickRequest.Value = User.KickRequestState.None;
			}
			if (targetUser.banRequest.WasLastModifiedBy(user) && !AllowBan)
			{
				targetUser.banRequest.Value = false;
			}
		}
		// Only on the authority: a role set above the modifier's own role is lowered to it, so
		// nobody grants more than they hold.
		if (World.IsAuthority && targetUser.role.WasLastModifiedBy(user) && targetUser.Role > user.Role)
		{
			targetUser.Role = user.Role;
		}
	}

	public override bool Validate(User user, Worker worker)
	{
		var targetUser = (User)worker;
		if (!user.IsHost)
		{
			if (targetUser.silence.Value)
			{
				UniLog.Log($"Validating Silence for {targetUser} by {user}. AllowSilence: {AllowSilence}, LastModifiedBy: {targetUser.silence.LastModifyingUser}", false);
				// Example: non-host A silences B with AllowSilence false, so this fails; with
				// AllowSilence true it passes unless A and B are the same user.
				if (targetUser.silence.WasLastModifiedBy(user) && (!AllowSilence || targetUser == user))
				{
					return false;
				}
			}
			if (targetUser.kickRequest.Value != User.KickRequestState.None)
			{
				UniLog.Log($"Validating KickRequest for {targetUser} by {user}. AllowKick: {AllowKick}, LastModifiedBy: {targetUser.kickRequest.LastModifyingUser}", false);
				if (targetUser.kickRequest.WasLastModifiedBy(user) && !AllowKick)
				{
					return false;
				}
			}
			if (targetUser.banRequest.Value)
			{
				UniLog.Log($"Validating BanRequest for {targetUser} by {user}. AllowBan: {AllowBan}, LastModifiedBy: {targetUser.banRequest.LastModifyingUser}", false);
				if (targetUser.banRequest.WasLastModifiedBy(user) && !AllowBan)
				{
					return false;
				}
			}
		}
		// This check applies to hosts too: edit mode switched on while disallowed always fails.
		if (!AllowEnableEditMode && targetUser.editMode.Value)
		{
			return false;
		}
		// A non-host's role change needs AllowAssignRoles, must target someone else who is not the
		// host, and may not give a role above the modifier's; a null role also fails.
		if (targetUser.role.WasLastModifiedBy(user) && !user.IsHost)
		{
			if (!AllowAssignRoles)
			{
				return false;
			}
			if (targetUser == user)
			{
				return false;
			}
			if (targetUser.IsHost)
			{
				return false;
			}
			if (targetUser.Role == null || targetUser.Role > user.Role)
			{
				return false;
			}
		}
		return true;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Data saved as version 0 takes AllowRespawn from AllowKick, and versions 0 and 1 take
		// AllowSilence from AllowKick, both through RunSynchronously.
		int typeVersion = control.GetTypeVersion<UserPermissions>();
		if (typeVersion == 0)
		{
			RunSynchronously(delegate
			{
				AllowRespawn.Value = AllowKick.Value;
			}, false);
		}
		if (typeVersion < 2)
		{
			RunSynchronously(delegate
			{
				AllowSilence.Value = AllowKick.Value;
			}, false);
		}
	}
}
