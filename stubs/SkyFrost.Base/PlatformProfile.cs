// Stand-in for the cloud client library (SkyFrost.Base): a cloud platform's names, URI schemes and
// well-known locations, with the record and session URI helpers built on them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace SkyFrost.Base;

/// <summary>
/// A platform profile. Record URIs are "RecordScheme:///ownerId/recordId" or
/// "RecordScheme:///ownerId/path/to/item"; session URIs are "SessionScheme:///sessionId"; asset
/// URIs are "DBScheme:///signature.ext".
/// </summary>
public class PlatformProfile : IPlatformProfile
{
	private static readonly List<PlatformProfile> _legacyProfiles = new List<PlatformProfile>();

	/// <summary>
	/// Profiles of earlier platforms whose URIs are rewritten to the current one (see
	/// <see cref="MigrationHelper"/>).
	/// </summary>
	public static IReadOnlyList<PlatformProfile> LegacyProfiles
	{
		get
		{
			lock (_legacyProfiles)
			{
				return _legacyProfiles.ToArray();
			}
		}
	}

	public static PlatformProfile Default => new PlatformProfile();

	public string Name { get; set; } = "Fenrefen";

	public string Domain { get; set; } = "fenrefen.local";

	public string AppScheme { get; set; } = "fenrefen";

	public string RecordScheme { get; set; } = "fenrec";

	public string SessionScheme { get; set; } = "fensession";

	/// <summary>
	/// The scheme the engine's own asset URLs (its official assets, shaders among them) are
	/// written in: the platform's asset database holds them.
	/// </summary>
	public string DBScheme { get; set; } = "resdb";

	public string ShortNamePrefix { get; set; } = "FEN";

	/// <summary>
	/// The group that owns the platform's own records.
	/// </summary>
	public string GroupId { get; set; } = "G-Fenrefen";

	public string StudioNameShort { get; set; } = "Fenrefen";

	public string StudioNameLong { get; set; } = "Fenrefen Engine";

	public string Email { get; set; } = "support@fenrefen.local";

	public string SupportUrl { get; set; } = "https://fenrefen.local/support";

	public string ModerationUrl { get; set; } = "https://fenrefen.local/moderation";

	public string PoliciesPage { get; set; } = "https://fenrefen.local/policies";

	public string DiscordInviteUrl { get; set; } = "https://fenrefen.local/community";

	public string GitHubIssuesRepository { get; set; } = "https://fenrefen.local/issues";

	public string Wiki { get; set; } = "https://fenrefen.local/wiki";

	/// <summary>
	/// Reads every "*.platform.json" file in the directory as a legacy profile. A missing
	/// directory loads nothing; a file that fails to parse is skipped.
	/// </summary>
	public static void LoadLegacyProfiles(string directory)
	{
		if (!Directory.Exists(directory))
		{
			return;
		}
		foreach (string file in Directory.EnumerateFiles(directory, "*.platform.json"))
		{
			PlatformProfile profile;
			try
			{
				profile = JsonSerializer.Deserialize<PlatformProfile>(File.ReadAllText(file));
			}
			catch (Exception)
			{
				continue;
			}
			if (profile == null)
			{
				continue;
			}
			lock (_legacyProfiles)
			{
				_legacyProfiles.RemoveAll((PlatformProfile p) => p.Name == profile.Name);
				_legacyProfiles.Add(profile);
			}
		}
	}

	/// <summary>
	/// The cloud variable path of a platform-defined variable.
	/// </summary>
	public string VariablePath(string subpath) => ShortNamePrefix + "." + subpath;

	/// <summary>
	/// The variable holding a user's favorite of the given kind, as a record URI.
	/// </summary>
	public string FavoriteVariable(FavoriteEntity entity) => VariablePath("Favorite." + entity);

	public Uri GetRecordUri(string ownerId, string recordId) => new Uri($"{RecordScheme}:///{ownerId}/{recordId}");

	/// <summary>
	/// A record owned by the platform's group.
	/// </summary>
	public Uri GetRecordUri(string recordId) => GetRecordUri(GroupId, recordId);

	/// <summary>
	/// A record by path under the platform's group.
	/// </summary>
	public Uri GetRecordPath(string path) => new Uri($"{RecordScheme}:///{GroupId}/{path.TrimStart('/')}");

	public Uri GetInventoryItemUri(string path) => GetRecordPath("Inventory/" + path.TrimStart('/'));

	public Uri GetSpawnObjectUri(string name) => GetInventoryItemUri("SpawnObjects/" + name);

	public Uri GetSessionUri(string sessionId) => new Uri($"{SessionScheme}:///{sessionId}");

	public bool IsPlatformOwnerId(string ownerId) => string.Equals(ownerId, GroupId, StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// A record URI of this platform with a valid owner and at least one more path segment.
	/// </summary>
	public bool IsValidRecordUri(Uri uri)
	{
		return TryParseRecordUri(uri, out _, out _, out _);
	}

	public bool IsValidSessionUri(Uri uri)
	{
		if (uri == null || !uri.IsAbsoluteUri || uri.Scheme != SessionScheme)
		{
			return false;
		}
		return SessionInfo.IsValidSessionId(uri.AbsolutePath.Trim('/'));
	}

	/// <summary>
	/// Splits a record URI into its owner and the rest. The rest is a record id ("R-...") when
	/// the URI names the record directly, which is reported as linked, or a path otherwise.
	/// </summary>
	public bool TryParseRecordUri(Uri uri, out string ownerId, out string recordIdOrPath, out bool isLinked)
	{
		ownerId = null;
		recordIdOrPath = null;
		isLinked = false;
		if (uri == null || !uri.IsAbsoluteUri || uri.Scheme != RecordScheme)
		{
			return false;
		}
		string path = Uri.UnescapeDataString(uri.AbsolutePath).Trim('/');
		int separator = path.IndexOf('/');
		if (separator <= 0 || separator == path.Length - 1)
		{
			return false;
		}
		string owner = path.Substring(0, separator);
		if (IdUtil.GetOwnerType(owner) == OwnerType.INVALID)
		{
			return false;
		}
		ownerId = owner;
		recordIdOrPath = path.Substring(separator + 1);
		isLinked = RecordHelper.IsValidRecordID(recordIdOrPath);
		return true;
	}
}
