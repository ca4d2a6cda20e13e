/*
 * Identifies a user by any of four IDs: username, user ID, machine ID and a dictionary of extra
 * IDs. A fingerprint can be built from an in-session user, a contact, a session connection, a
 * cloud user or raw values. HasAnyId is true when at least one of these is non-empty. Matches
 * checks a session user by machine ID, then user ID, then extra IDs, and returns at the first
 * equal value without consulting the username.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

public class UserFingerprint
{
	public readonly string Username;

	public readonly string UserId;

	public readonly string MachineId;

	public readonly Dictionary<string, string> ExtraIds;

	public bool HasAnyId => HasUsername || HasMachineId || HasUserId || HasExtraIds;

	public bool HasUsername => !string.IsNullOrEmpty(Username);

	public bool HasMachineId => !string.IsNullOrEmpty(MachineId);

	public bool HasUserId => !string.IsNullOrEmpty(UserId);

	/// <summary>
	/// ExtraIds stays null for the contact and cloud-user constructors, and the null-conditional
	/// Count makes that case count as having no extra IDs.
	/// </summary>
	public bool HasExtraIds => ExtraIds?.Count > 0;

	public UserFingerprint(User user)
	{
		Username = user.UserName;
		UserId = user.UserID;
		MachineId = user.MachineID;
		ExtraIds = new Dictionary<string, string>();
		foreach (KeyValuePair<string, string> extraUserId in user.ExtraUserIds)
		{
			ExtraIds.Add(user.World.DeobfuscateString(extraUserId.Key), user.World.DeobfuscateString(extraUserId.Value));
		}
	}

	/// <summary>
	/// Only the username and user ID are set, so MachineId and ExtraIds stay null.
	/// </summary>
	public UserFingerprint(SkyFrost.Base.Contact contact)
	{
		Username = contact.ContactUsername;
		UserId = contact.ContactUserId;
	}

	public UserFingerprint(SessionConnection connection)
	{
		Username = connection.Username;
		UserId = connection.UserID;
		MachineId = connection.MachineID;
		// The connection's dictionary instance is stored as it is, not copied.
		ExtraIds = connection.ExtraIDs;
	}

	public UserFingerprint(SkyFrost.Base.User user)
	{
		Username = user.Username;
		UserId = user.Id;
	}

	public UserFingerprint(string username, string userId, string machineId, Dictionary<string, string> extraIds)
	{
		Username = username;
		UserId = userId;
		MachineId = machineId;
		ExtraIds = extraIds;
	}

	/// <summary>
	/// MachineId and UserId are compared only when they are non-null, and the first equal value
	/// returns true.
	/// </summary>
	public bool Matches(User user)
	{
		if (MachineId != null && user.MachineID == MachineId)
		{
			return true;
		}
		if (UserId != null && user.UserID == UserId)
		{
			return true;
		}
		if (HasExtraIds)
		{
			foreach (KeyValuePair<string, string> extraId in ExtraIds)
			{
				// An extra ID matches only when the user has a non-blank value under the same key
				// that equals the stored one. For example, stored {"k": "v"} matches a user with
				// "k" set to "v" but not a user with "k" set to a blank string.
				if (user.ExtraUserIds.TryGetValue(extraId.Key, out var value) && !string.IsNullOrWhiteSpace(value) && extraId.Value == value)
				{
					return true;
				}
			}
		}
		return false;
	}

	public override string ToString()
	{
		return $"Username: {Username}, UserId: {UserId}, MachineId: {MachineId}";
	}
}
