// Stand-in for the cloud client library (SkyFrost.Base): making new records and record ids.
using System;

namespace SkyFrost.Base;

public static class RecordHelper
{
	public const string RECORD_PREFIX = "R-";

	public static string GenerateRecordID() => RECORD_PREFIX + Guid.NewGuid().ToString();

	/// <summary>
	/// A record id is "R-" followed by at least one character that is not a path separator.
	/// </summary>
	public static bool IsValidRecordID(string id)
	{
		return id != null && id.Length > RECORD_PREFIX.Length && id.StartsWith(RECORD_PREFIX, StringComparison.OrdinalIgnoreCase) && id.IndexOfAny(new char[] { '/', '\\' }) < 0;
	}

	/// <summary>
	/// A new record of the given type with a fresh id, created and modified now.
	/// </summary>
	public static R Create<R>(string recordType, string name, string ownerId, string assetUri, string thumbnailUri = null) where R : Record, new()
	{
		DateTime now = DateTime.UtcNow;
		return new R
		{
			RecordId = GenerateRecordID(),
			RecordType = recordType,
			Name = name,
			OwnerId = ownerId,
			AssetURI = assetUri,
			ThumbnailURI = thumbnailUri,
			CreationTime = now,
			LastModificationTime = now
		};
	}

	public static R CreateForObject<R>(string name, string ownerId, string assetUri, string thumbnailUri = null, System.Collections.Generic.HashSet<string> tags = null) where R : Record, new()
	{
		R record = Create<R>("object", name, ownerId, assetUri, thumbnailUri);
		if (tags != null)
		{
			record.Tags.UnionWith(tags);
		}
		return record;
	}

	public static R CreateForAudioClip<R>(string name, string ownerId, string assetUri) where R : Record, new()
	{
		R record = Create<R>("audio", name, ownerId, assetUri);
		record.Tags.Add(RecordTags.AudioClip);
		return record;
	}
}
