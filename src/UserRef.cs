namespace FenrefenEngine;

/// <summary>
/// A reference to a user that outlives the user's stay: besides the user element it keeps the
/// user's cloud ID and machine, so once the user left and joined again it points at the new user.
/// </summary>
public class UserRef : SyncObject
{
	protected readonly SyncRef<User> _user;

	protected readonly Sync<string> _linkedCloudId;

	protected readonly Sync<string> _linkedMachineId;

	public string LinkedCloudId => _linkedCloudId.Value;

	/// <summary>
	/// The referenced user element as stored, present or not.
	/// </summary>
	public User RawTarget => _user.RawTarget;

	/// <summary>
	/// The referenced user; when that user left, the user now in the world with the same cloud ID
	/// and machine, if any.
	/// </summary>
	public User Target
	{
		get
		{
			User user = _user.Target;
			if (user != null || (_linkedCloudId.Value == null && _linkedMachineId.Value == null))
			{
				return user;
			}
			foreach (User other in World.AllUsers)
			{
				if (!other.IsRemoved && other.UserID == _linkedCloudId.Value && other.MachineID == _linkedMachineId.Value)
				{
					return other;
				}
			}
			return null;
		}
		set
		{
			_user.Target = value;
			_linkedCloudId.Value = value?.UserID;
			_linkedMachineId.Value = value?.MachineID;
		}
	}
}
