// Stand-in for the cloud client library (SkyFrost.Base): looking up and registering users in the
// in-memory store. A registered account exists only as long as this client runs.
using System;
using System.Net;
using System.Security.Cryptography;
using System.Threading.Tasks;
using SkyFrost.Base.Models;

namespace SkyFrost.Base;

public enum RegistrationState
{
	Pending,
	Registered,
	Failed
}

public class UsersManager
{
	public SkyFrostInterface Cloud { get; }

	private CloudStore Store => Cloud.Store;

	public UsersManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	public Task<CloudResult<User>> GetUser(string userId)
	{
		lock (Store.Lock)
		{
			if (userId == null || !Store.Accounts.TryGetValue(userId, out CloudAccount account))
			{
				return Task.FromResult(CloudResult<User>.NotFound("User"));
			}
			User user = account.User.Clone();
			if (userId != Cloud.CurrentUserID)
			{
				user.Email = null;
			}
			return Task.FromResult(CloudResult<User>.OK(user));
		}
	}

	/// <summary>
	/// Looks a user up with a ban access key that user issued, as a session host does for its
	/// ban check.
	/// </summary>
	public Task<CloudResult<User>> GetUser(string userId, string banAccessKey)
	{
		lock (Store.Lock)
		{
			if (banAccessKey == null || !Store.VerificationKeys.TryGetValue(banAccessKey, out OneTimeVerificationKey key) || key.Use != VerificationKeyUse.BanServerAccess || key.OwnerId != userId)
			{
				return Task.FromResult(CloudResult<User>.Fail(HttpStatusCode.Forbidden, "Invalid ban access key"));
			}
		}
		return GetUser(userId);
	}

	/// <summary>
	/// The store answers at once, so there is nothing to cache.
	/// </summary>
	public Task<CloudResult<User>> GetUserCached(string userId) => GetUser(userId);

	public Task<CloudResult<User>> GetUserByName(string username)
	{
		lock (Store.Lock)
		{
			foreach (CloudAccount account in Store.Accounts.Values)
			{
				if (string.Equals(account.User.Username, username, StringComparison.OrdinalIgnoreCase))
				{
					return GetUser(account.User.Id);
				}
			}
		}
		return Task.FromResult(CloudResult<User>.NotFound("User"));
	}

	/// <summary>
	/// Creates an account. Usernames and emails must be unique; the account counts as verified,
	/// as there is no email to confirm it with.
	/// </summary>
	public Task<CloudResult<Registration>> Register(string username, string email, string password, DateTimeOffset dateOfBirth, string promoCode)
	{
		if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(email) || string.IsNullOrEmpty(password))
		{
			return Task.FromResult(CloudResult<Registration>.Fail(HttpStatusCode.BadRequest, "Register.MissingFields"));
		}
		lock (Store.Lock)
		{
			if (Store.FindAccount(username) != null || Store.FindAccount(email) != null)
			{
				return Task.FromResult(CloudResult<Registration>.Fail(HttpStatusCode.Conflict, "Register.AccountExists"));
			}
			CloudAccount account = new CloudAccount
			{
				User = new User
				{
					Id = IdUtil.GenerateId(OwnerType.User),
					Username = username.Trim(),
					Email = email.Trim(),
					IsVerified = true,
					RegistrationDate = DateTime.UtcNow
				},
				SigningKey = RSA.Create(2048)
			};
			account.SetPassword(password);
			Store.Accounts.Add(account.User.Id, account);
			Registration registration = new Registration
			{
				Id = Guid.NewGuid().ToString(),
				Token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24)),
				UserId = account.User.Id
			};
			Store.Registrations.Add(registration.Id, registration);
			return Task.FromResult(CloudResult<Registration>.OK(registration));
		}
	}

	private Registration FindRegistration(string id, string token)
	{
		return id != null && Store.Registrations.TryGetValue(id, out Registration registration) && registration.Token == token ? registration : null;
	}

	public Task<CloudResult<RegistrationStatus>> GetRegistrationStatus(string id, string token)
	{
		lock (Store.Lock)
		{
			Registration registration = FindRegistration(id, token);
			if (registration == null)
			{
				return Task.FromResult(CloudResult<RegistrationStatus>.NotFound("Registration"));
			}
			bool exists = Store.Accounts.ContainsKey(registration.UserId);
			return Task.FromResult(CloudResult<RegistrationStatus>.OK(new RegistrationStatus
			{
				State = exists ? RegistrationState.Registered : RegistrationState.Failed,
				Error = exists ? null : "Register.AccountRemoved"
			}));
		}
	}

	/// <summary>
	/// Opens a session for the account a registration made; the registration is used up.
	/// </summary>
	public Task<CloudResult<RegisteredSession>> GetRegisteredSession(string id, string token)
	{
		lock (Store.Lock)
		{
			Registration registration = FindRegistration(id, token);
			if (registration == null || !Store.Accounts.TryGetValue(registration.UserId, out CloudAccount account))
			{
				return Task.FromResult(CloudResult<RegisteredSession>.NotFound("Registration"));
			}
			Store.Registrations.Remove(id);
			DateTime now = DateTime.UtcNow;
			UserSession session = new UserSession
			{
				UserId = account.User.Id,
				SessionToken = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)),
				SessionCreated = now,
				SessionExpire = now + UserSessionManager.SessionLength
			};
			Store.Sessions.Add(session.SessionToken, session);
			return Task.FromResult(CloudResult<RegisteredSession>.OK(new RegisteredSession
			{
				Entity = account.User.Clone(),
				Session = session
			}));
		}
	}

	/// <summary>
	/// Issues a recovery code for the account with the email. The code would be mailed; this
	/// client has no mail, so it is only kept for the password reset login.
	/// </summary>
	public Task<CloudResult> RequestRecoveryCode(string email)
	{
		lock (Store.Lock)
		{
			CloudAccount account = Store.FindAccount(email);
			if (account == null || !string.Equals(account.User.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase))
			{
				return Task.FromResult(CloudResult.Fail(HttpStatusCode.NotFound, "Account.EmailNotFound"));
			}
			Store.RecoveryCodes[account.User.Id] = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
			return Task.FromResult(CloudResult.OK());
		}
	}

	/// <summary>
	/// The public half of the key the cloud signs the user's verification tokens with.
	/// </summary>
	public Task<CloudResult<RSAParametersData>> GetPublicKey(string userId, string userSessionId)
	{
		lock (Store.Lock)
		{
			if (userId == null || !Store.Accounts.TryGetValue(userId, out CloudAccount account))
			{
				return Task.FromResult(CloudResult<RSAParametersData>.NotFound("User"));
			}
			return Task.FromResult(CloudResult<RSAParametersData>.OK((RSAParametersData)account.SigningKey.ExportParameters(includePrivateParameters: false)));
		}
	}
}
