// Stand-in for the cloud client library (SkyFrost.Base): verification keys and signatures made on
// behalf of the signed-in user, with keys held in the in-memory store.
using System;
using System.Net;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public enum VerificationKeyUse
{
	ChallengeResponse,
	BanServerAccess,
	ClaimRecordAccess
}

/// <summary>
/// A key another party can present once to prove the user allowed something.
/// </summary>
public class OneTimeVerificationKey
{
	public string KeyId { get; set; }

	public string OwnerId { get; set; }

	public VerificationKeyUse Use { get; set; }

	public DateTime Expire { get; set; }

	/// <summary>
	/// The key base that lets the host of a session claim access to a record.
	/// </summary>
	public static string GenerateRecordAccessBaseId(string hostUserId, string recordId) => hostUserId + ":" + recordId;
}

/// <summary>
/// RSA parameters in a form that can be stored and sent.
/// </summary>
public class RSAParametersData
{
	public byte[] Exponent { get; set; }

	public byte[] Modulus { get; set; }

	public static explicit operator RSAParametersData(RSAParameters parameters)
	{
		return new RSAParametersData
		{
			Exponent = parameters.Exponent,
			Modulus = parameters.Modulus
		};
	}

	public static implicit operator RSAParameters(RSAParametersData data)
	{
		return new RSAParameters
		{
			Exponent = data.Exponent,
			Modulus = data.Modulus
		};
	}
}

public class SecurityManager
{
	public static readonly TimeSpan KeyLifetime = TimeSpan.FromMinutes(10.0);

	public SkyFrostInterface Cloud { get; }

	public SecurityManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// Issues a key for the signed-in user: the base (if any) followed by a random part. It expires
	/// after the given seconds, or after the default lifetime.
	/// </summary>
	public Task<CloudResult<OneTimeVerificationKey>> CreateKey(string baseKey, VerificationKeyUse use, int? lifetimeSeconds = null)
	{
		string userId = Cloud.CurrentUserID;
		if (userId == null)
		{
			return Task.FromResult(CloudResult<OneTimeVerificationKey>.Unauthorized());
		}
		OneTimeVerificationKey key = new OneTimeVerificationKey
		{
			KeyId = (string.IsNullOrEmpty(baseKey) ? "" : baseKey + ":") + Convert.ToHexString(RandomNumberGenerator.GetBytes(16)),
			OwnerId = userId,
			Use = use,
			Expire = DateTime.UtcNow + (lifetimeSeconds.HasValue ? TimeSpan.FromSeconds(lifetimeSeconds.Value) : KeyLifetime)
		};
		lock (Cloud.Store.Lock)
		{
			Cloud.Store.VerificationKeys.Add(key.KeyId, key);
		}
		return Task.FromResult(CloudResult<OneTimeVerificationKey>.OK(key));
	}

	/// <summary>
	/// Signs a SHA-256 hash with the signed-in user's cloud key (PKCS#1 v1.5).
	/// </summary>
	public byte[] SignHash(byte[] hash)
	{
		string userId = Cloud.CurrentUserID;
		lock (Cloud.Store.Lock)
		{
			if (userId == null || !Cloud.Store.Accounts.TryGetValue(userId, out CloudAccount account))
			{
				throw new InvalidOperationException("No user is signed in to sign for");
			}
			return account.SigningKey.SignHash(hash, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		}
	}
}
