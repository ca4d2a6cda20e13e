// Stand-in for the cloud client library (SkyFrost.Base): signing in and out. Sign-in checks the
// credentials against the accounts of the in-memory store, so with no account it fails, as an
// offline client would; there is no identity provider to sign in through.
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public class UserSessionManager
{
	public static readonly TimeSpan RememberedSessionLength = TimeSpan.FromDays(30.0);

	public static readonly TimeSpan SessionLength = TimeSpan.FromDays(1.0);

	public SkyFrostInterface Cloud { get; }

	public UserSession CurrentSession { get; private set; }

	public User CurrentUser { get; private set; }

	public string CurrentUserID => CurrentUser?.Id;

	public string CurrentUsername => CurrentUser?.Username;

	public bool IsUserSignedIn => CurrentUser != null;

	/// <summary>
	/// When the current session started; DateTime.MinValue while signed out.
	/// </summary>
	public DateTime InitialSessionActivationTime { get; private set; }

	/// <summary>
	/// Raised with the new user entity on sign-in and on changes, and with null on sign-out.
	/// </summary>
	public event Action<User> UserUpdated;

	public UserSessionManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	internal static string HashMachineId(string secretMachineId)
	{
		return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(secretMachineId ?? "")));
	}

	/// <summary>
	/// Signs in by user id, username or email with a password, or by user id with a remembered
	/// session token. Failures carry a locale key in their content.
	/// </summary>
	public async Task<CloudResult<UserSession>> Login(string credential, LoginAuthentication authentication, string secretMachineId, bool rememberMe, string totpCode)
	{
		CloudStore store = Cloud.Store;
		User user;
		lock (store.Lock)
		{
			CloudAccount account = store.FindAccount(credential);
			if (account == null)
			{
				return CloudResult<UserSession>.Fail(HttpStatusCode.Forbidden, "Login.InvalidCredentials");
			}
			switch (authentication)
			{
			case PasswordLogin passwordLogin when !string.IsNullOrEmpty(passwordLogin.RecoveryCode):
				if (!store.RecoveryCodes.TryGetValue(account.User.Id, out string code) || code != passwordLogin.RecoveryCode.Trim())
				{
					return CloudResult<UserSession>.Fail(HttpStatusCode.Forbidden, "Login.InvalidRecoveryCode");
				}
				store.RecoveryCodes.Remove(account.User.Id);
				account.SetPassword(passwordLogin.Password);
				break;
			case PasswordLogin passwordLogin:
				if (!account.CheckPassword(passwordLogin.Password))
				{
					return CloudResult<UserSession>.Fail(HttpStatusCode.Forbidden, "Login.InvalidCredentials");
				}
				break;
			case SessionTokenLogin tokenLogin:
				if (tokenLogin.SessionToken == null || !store.Sessions.TryGetValue(tokenLogin.SessionToken, out UserSession remembered) || remembered.UserId != account.User.Id || remembered.IsExpired || (remembered.IsMachineBound && remembered.SecretMachineIdHash != HashMachineId(secretMachineId)))
				{
					return CloudResult<UserSession>.Fail(HttpStatusCode.Forbidden, "Login.SessionExpired");
				}
				break;
			default:
				return CloudResult<UserSession>.Fail(HttpStatusCode.BadRequest, "Login.UnsupportedMethod");
			}
			user = account.User.Clone();
		}
		DateTime now = DateTime.UtcNow;
		UserSession session = new UserSession
		{
			UserId = user.Id,
			SessionToken = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)),
			SessionCreated = now,
			SessionExpire = now + (rememberMe ? RememberedSessionLength : SessionLength),
			IsMachineBound = secretMachineId != null,
			SecretMachineIdHash = secretMachineId == null ? null : HashMachineId(secretMachineId),
			RememberMe = rememberMe
		};
		lock (store.Lock)
		{
			store.Sessions[session.SessionToken] = session;
		}
		if (IsUserSignedIn)
		{
			await Logout(isManual: false).ConfigureAwait(false);
		}
		CurrentSession = session;
		CurrentUser = user;
		InitialSessionActivationTime = now;
		UserUpdated?.Invoke(user);
		Cloud.Status.SignIn();
		// The client's work after a sign-in (the engine's cloud settings and home world) goes on
		// in the engine's updates; the sign-in is done once the session is open.
		_ = Cloud.RunOnLogin();
		return CloudResult<UserSession>.OK(session);
	}

	/// <summary>
	/// Signs in through a SAML identity provider. This client knows no providers (see
	/// <see cref="AppsManager.GetSamlProviders"/>), so the login does not happen.
	/// </summary>
	public async Task<bool> LoginSaml2(string entityId, string secretMachineId, CancellationToken cancellationToken)
	{
		CloudResult<System.Collections.Generic.List<SamlIdentityProvider>> providers = await new AppsManager(Cloud).GetSamlProviders(Cloud.UniverseID).ConfigureAwait(false);
		if (cancellationToken.IsCancellationRequested || !providers.IsOK)
		{
			return false;
		}
		return providers.Entity.Exists((SamlIdentityProvider p) => p.EntityId == entityId) && IsUserSignedIn;
	}

	/// <summary>
	/// Ends the session; its token stops working.
	/// </summary>
	public async Task Logout(bool isManual)
	{
		UserSession session = CurrentSession;
		if (session == null)
		{
			return;
		}
		lock (Cloud.Store.Lock)
		{
			Cloud.Store.Sessions.Remove(session.SessionToken);
		}
		CurrentSession = null;
		CurrentUser = null;
		InitialSessionActivationTime = DateTime.MinValue;
		UserUpdated?.Invoke(null);
		await Cloud.Status.SignOut().ConfigureAwait(false);
		await Cloud.RunOnLogout(isManual).ConfigureAwait(false);
	}
}
