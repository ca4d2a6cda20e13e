/*
 * Permission component that checks each user's voice mode against MaxAllowedVoiceMode. A failed
 * check kicks the user and revokes their invite. The defaults allow changing other users and cap
 * voice mode at Broadcast.
 */
using System;

namespace FenrefenEngine;

[Category(new string[] { "Permissions" })]
public class VoicePermission : PermissionsComponent
{
	public readonly Sync<VoiceMode> MaxAllowedVoiceMode;

	public readonly Sync<bool> AllowChangeOtherUsers;

	public bool CanChangeOtherUsers
	{
		get
		{
			if (!AllowChangeOtherUsers.Value)
			{
				// When changing other users is turned off, only the host may change them.
				return LocalUser.IsHost;
			}
			return true;
		}
	}

	public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.CleanupOnly;

	public override bool ValidatesType(Type type)
	{
		return typeof(User).IsAssignableFrom(type);
	}

	protected override void OnAwake()
	{
		AllowChangeOtherUsers.Value = true;
		MaxAllowedVoiceMode.Value = VoiceMode.Broadcast;
	}

	public override void Cleanup(User user, Worker worker)
	{
		User target = (User)worker;
		target.Kick(User.KickRequestState.KickAndRevokeInvite);
	}

	public override bool Validate(User user, Worker worker)
	{
		User target = (User)worker;
		// Relies on the ordering of VoiceMode values: any mode above the maximum fails.
		if (target.VoiceMode > MaxAllowedVoiceMode.Value)
		{
			return false;
		}
		return true;
	}
}
