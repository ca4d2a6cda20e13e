// Stand-in for the cloud client library (SkyFrost.Base): the application's universe and sign-in
// providers. A universe is described by the cloud; this client can fetch none, so it runs
// outside any universe and offers no SAML providers.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace SkyFrost.Base;

/// <summary>
/// A branded space of the platform with its own primary group and content.
/// </summary>
public class Universe
{
	public string Id { get; set; }

	public string Name { get; set; }

	public string PrimaryGroupId { get; set; }

	public bool IsPrimaryGroup(string groupId) => groupId != null && string.Equals(groupId, PrimaryGroupId, StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// A spawn object of the universe's group, in the platform's record scheme.
	/// </summary>
	public Uri GetSpawnObjectUri(string name, IPlatformProfile platform)
	{
		return platform.GetRecordUri(PrimaryGroupId, "Inventory/SpawnObjects/" + name);
	}
}

public class SamlIdentityProvider
{
	public string EntityId { get; set; }

	public string Name { get; set; }
}

public class AppsManager
{
	public SkyFrostInterface Cloud { get; }

	/// <summary>
	/// The universe the client runs in; null outside any.
	/// </summary>
	public Universe Universe { get; private set; }

	public AppsManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// Looks up the universe; it stays null when it cannot be described.
	/// </summary>
	public Task Initialize(string universeId)
	{
		Universe = null;
		return Task.CompletedTask;
	}

	/// <summary>
	/// The SAML providers of the universe (or of the platform when none is given).
	/// </summary>
	public Task<CloudResult<List<SamlIdentityProvider>>> GetSamlProviders(string universeId)
	{
		if (universeId != null && Universe?.Id != universeId)
		{
			return Task.FromResult(CloudResult<List<SamlIdentityProvider>>.NotFound("Universe"));
		}
		return Task.FromResult(CloudResult<List<SamlIdentityProvider>>.OK(new List<SamlIdentityProvider>()));
	}
}

/// <summary>
/// A request, sent as a message, that a user be invited into a session: asked by the user who
/// wants in, or forwarded for them by another; granted once the invite went out.
/// </summary>
public class InviteRequest
{
	public string RequestingFromUserId { get; set; }

	public string UsernameToInvite { get; set; }

	public bool IsGranted { get; set; }
}

/// <summary>
/// Requests of other users to be invited into the signed-in user's sessions, as messages.
/// </summary>
public class InviteRequestManager
{
	public SkyFrostInterface Cloud { get; }

	public InviteRequestManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}
}
