namespace FenrefenEngine;

/// <summary>
/// Marks the root slot of a user's presence in the world (their avatar and everything they
/// carry); the slots under it belong to <see cref="ActiveUser"/>.
/// </summary>
[SingleInstancePerSlot]
public class UserRoot : Component
{
	protected readonly SyncRef<User> _activeUser;

	/// <summary>
	/// The user whose root this is; set when the user is spawned into it.
	/// </summary>
	public User ActiveUser
	{
		get
		{
			return _activeUser.Target;
		}
		set
		{
			_activeUser.Target = value;
		}
	}
}
