// Stand-in for the cloud client library (SkyFrost.Base): the models of an account registration.

namespace SkyFrost.Base.Models;

/// <summary>
/// A registration request: its id and the token that proves who made it.
/// </summary>
public class Registration
{
	public string Id { get; set; }

	public string Token { get; set; }

	public string UserId { get; set; }
}

public class RegistrationStatus
{
	public RegistrationState State { get; set; }

	public string Error { get; set; }
}

/// <summary>
/// The account made by a registration, with a session signed in to it.
/// </summary>
public class RegisteredSession
{
	public User Entity { get; set; }

	public UserSession Session { get; set; }
}
