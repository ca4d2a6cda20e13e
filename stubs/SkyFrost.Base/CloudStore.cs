// Stand-in for the cloud client library (SkyFrost.Base): the in-memory state that takes the place
// of the cloud service. Every manager of one SkyFrostInterface reads and writes it; it lives as
// long as that interface and is never sent anywhere.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using SkyFrost.Base.Models;

namespace SkyFrost.Base;

/// <summary>
/// An account of the stand-in cloud: the public user entity and the secrets only the cloud keeps.
/// </summary>
internal class CloudAccount
{
	public User User;

	public byte[] PasswordSalt;

	public byte[] PasswordHash;

	/// <summary>
	/// The key the cloud signs this user's verification tokens with.
	/// </summary>
	public RSA SigningKey;

	public bool CheckPassword(string password)
	{
		return password != null && CryptographicOperations.FixedTimeEquals(HashPassword(password, PasswordSalt), PasswordHash);
	}

	public void SetPassword(string password)
	{
		PasswordSalt = RandomNumberGenerator.GetBytes(16);
		PasswordHash = HashPassword(password, PasswordSalt);
	}

	private static byte[] HashPassword(string password, byte[] salt)
	{
		return Rfc2898DeriveBytes.Pbkdf2(password, salt, 10000, HashAlgorithmName.SHA256, 32);
	}
}

internal class CloudStore
{
	public readonly object Lock = new object();

	public readonly Dictionary<string, CloudAccount> Accounts = new Dictionary<string, CloudAccount>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// Issued session tokens and the user each belongs to.
	/// </summary>
	public readonly Dictionary<string, UserSession> Sessions = new Dictionary<string, UserSession>();

	public readonly Dictionary<RecordId, Record> Records = new Dictionary<RecordId, Record>();

	/// <summary>
	/// Variables by (owner, path): the value's text and when it was written.
	/// </summary>
	public readonly Dictionary<(string owner, string path), (string value, DateTime timestamp)> Variables = new Dictionary<(string, string), (string, DateTime)>();

	/// <summary>
	/// Contacts by owner, then by contact user id.
	/// </summary>
	public readonly Dictionary<string, Dictionary<string, Contact>> Contacts = new Dictionary<string, Dictionary<string, Contact>>(StringComparer.OrdinalIgnoreCase);

	public readonly List<Message> Messages = new List<Message>();

	/// <summary>
	/// Uploaded asset data by signature; a variant is kept under "signature/variant".
	/// </summary>
	public readonly Dictionary<string, byte[]> AssetBlobs = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// Uploaded asset metadata by signature, then by metadata type.
	/// </summary>
	public readonly Dictionary<string, Dictionary<Type, object>> AssetMetadata = new Dictionary<string, Dictionary<Type, object>>(StringComparer.OrdinalIgnoreCase);

	public readonly Dictionary<string, Group> Groups = new Dictionary<string, Group>(StringComparer.OrdinalIgnoreCase);

	public readonly List<Membership> Memberships = new List<Membership>();

	public readonly Dictionary<string, OneTimeVerificationKey> VerificationKeys = new Dictionary<string, OneTimeVerificationKey>();

	public readonly List<Visit> Visits = new List<Visit>();

	/// <summary>
	/// Password recovery codes by user id.
	/// </summary>
	public readonly Dictionary<string, string> RecoveryCodes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	public readonly Dictionary<string, Registration> Registrations = new Dictionary<string, Registration>();

	public CloudAccount FindAccount(string credential)
	{
		if (string.IsNullOrWhiteSpace(credential))
		{
			return null;
		}
		if (Accounts.TryGetValue(credential, out CloudAccount account))
		{
			return account;
		}
		foreach (CloudAccount item in Accounts.Values)
		{
			if (string.Equals(item.User.Username, credential, StringComparison.OrdinalIgnoreCase) || string.Equals(item.User.Email, credential, StringComparison.OrdinalIgnoreCase))
			{
				return item;
			}
		}
		return null;
	}
}
