// Stand-in for the cloud client library (SkyFrost.Base): what the engine reads from a platform profile.
using System;

namespace SkyFrost.Base;

/// <summary>
/// Names, URI schemes and well-known locations of one cloud platform.
/// </summary>
public interface IPlatformProfile
{
	string Name { get; }

	string AppScheme { get; }

	string RecordScheme { get; }

	string SessionScheme { get; }

	string DBScheme { get; }

	string ShortNamePrefix { get; }

	string GroupId { get; }

	string Wiki { get; }

	Uri GetRecordUri(string ownerId, string recordId);

	Uri GetRecordUri(string recordId);

	Uri GetRecordPath(string path);

	Uri GetInventoryItemUri(string path);

	Uri GetSpawnObjectUri(string name);

	bool IsValidRecordUri(Uri uri);

	bool IsValidSessionUri(Uri uri);

	bool IsPlatformOwnerId(string ownerId);
}
