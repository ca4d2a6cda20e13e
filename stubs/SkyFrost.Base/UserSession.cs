// Stand-in for the cloud client library (SkyFrost.Base): a signed-in session and the ways to sign in.
using System;

namespace SkyFrost.Base;

public enum LoginMethods
{
	Password,
	SAML2
}

/// <summary>
/// The proof a login is made with.
/// </summary>
public abstract class LoginAuthentication
{
}

/// <summary>
/// A password login; with a recovery code it also sets the password to the one given.
/// </summary>
public class PasswordLogin : LoginAuthentication
{
	public string Password { get; set; }

	public string RecoveryCode { get; set; }

	public PasswordLogin()
	{
	}

	public PasswordLogin(string password)
	{
		Password = password;
	}
}

/// <summary>
/// Resumes a remembered session by its token.
/// </summary>
public class SessionTokenLogin : LoginAuthentication
{
	public string SessionToken { get; set; }

	public SessionTokenLogin(string sessionToken)
	{
		SessionToken = sessionToken;
	}
}

public class UserSession
{
	public string UserId { get; set; }

	public string SessionToken { get; set; }

	public DateTime SessionCreated { get; set; }

	public DateTime SessionExpire { get; set; }

	/// <summary>
	/// The token only works from the machine it was issued to.
	/// </summary>
	public bool IsMachineBound { get; set; }

	public string SecretMachineIdHash { get; set; }

	public bool RememberMe { get; set; }

	public bool IsExpired => DateTime.UtcNow > SessionExpire;
}
