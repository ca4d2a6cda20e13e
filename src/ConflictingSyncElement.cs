namespace FenrefenEngine;

/// <summary>
/// A sync element whose state is a single value: concurrent changes conflict and the authority's
/// wins (fields, references).
/// </summary>
public abstract class ConflictingSyncElement : SyncElement
{
	/// <summary>
	/// Direct-access-only elements are written by their owner's code alone; drivers and hooks that
	/// relay writes leave them alone.
	/// </summary>
	public bool DirectAccessOnly { get; private set; }

	public void MarkDirectAccessOnly()
	{
		DirectAccessOnly = true;
	}

	/// <summary>
	/// The user whose change set the element last: the user whose changes are being applied, else
	/// the local user.
	/// </summary>
	public User LastModifyingUser { get; private set; }

	/// <summary>
	/// The world's state version when the element last changed.
	/// </summary>
	public ulong LastVersion { get; private set; }

	/// <summary>
	/// The sync tick and the authority's state version of the last change the authority
	/// confirmed; the sync sets them as confirmations arrive.
	/// </summary>
	public ulong LastConfirmedTime { get; internal set; }

	public ulong LastHostVersion { get; internal set; }

	public bool WasLastModifiedBy(User user)
	{
		return LastModifyingUser == user;
	}

	protected override void OwnDataChanged()
	{
		LastModifyingUser = World?.UpdateManager.CurrentlyUpdatingUser ?? World?.LocalUser;
		LastVersion = World?.StateVersion ?? 0;
	}
}
