using System.Collections.Generic;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The world's own settings, synchronized with the session: its name and description, who may
/// join and how many. Changes that break the world's permissions are undone with
/// <see cref="RestoreValidValues"/>.
/// </summary>
public class WorldConfiguration : SyncObject
{
	public readonly Sync<string> WorldName;

	public readonly Sync<string> WorldDescription;

	public readonly SyncFieldList<string> WorldTags;

	public readonly Sync<SessionAccessLevel> AccessLevel;

	public readonly Sync<bool> HideFromListing;

	public readonly Sync<int> MaxUsers;

	public readonly Sync<bool> MobileFriendly;

	public readonly Sync<bool> AwayKickEnabled;

	public readonly Sync<float> AwayKickMinutes;

	/// <summary>
	/// The key a ContactsPlus session is broadcast under, to the contacts of its users.
	/// </summary>
	public readonly Sync<string> BroadcastKey;

	private readonly Dictionary<IField, object> validValues = new Dictionary<IField, object>();

	private bool restoring;

	protected override void OnAwake()
	{
		base.OnAwake();
		MaxUsers.Value = 16;
		AwayKickMinutes.Value = 5f;
		foreach (ISyncMember member in SyncMembers)
		{
			if (member is IField field)
			{
				field.Changed += FieldChanged;
			}
		}
	}

	/// <summary>
	/// A change the local machine makes while no other user's change is being applied is valid;
	/// the value is kept to restore.
	/// </summary>
	private void FieldChanged(IChangeable changeable)
	{
		if (restoring || !(changeable is IField field))
		{
			return;
		}
		User changingUser = World.UpdateManager.CurrentlyUpdatingUser;
		if (changingUser == null || changingUser == World.LocalUser || changingUser.IsHost)
		{
			validValues[field] = field.BoxedValue;
		}
	}

	/// <summary>
	/// Puts back the last valid value of every field.
	/// </summary>
	public void RestoreValidValues()
	{
		restoring = true;
		try
		{
			foreach (KeyValuePair<IField, object> value in validValues)
			{
				value.Key.BoxedValue = value.Value;
			}
		}
		finally
		{
			restoring = false;
		}
	}
}
