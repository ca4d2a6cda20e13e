// Stand-in for the cloud client library (SkyFrost.Base): a cloud record (an inventory item, world,
// photo ...) and its parts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SkyFrost.Base;

/// <summary>
/// What every record type offers to code that only reads it.
/// </summary>
public interface IRecord
{
	string RecordId { get; set; }

	string OwnerId { get; set; }

	string Name { get; set; }

	string RecordType { get; set; }

	string AssetURI { get; set; }

	string ThumbnailURI { get; set; }

	string Path { get; set; }

	HashSet<string> Tags { get; set; }

	RecordVersion Version { get; set; }

	RecordId CombinedRecordId { get; }
}

/// <summary>
/// Version counters of a record: the global version grows with every change the cloud accepts.
/// </summary>
public class RecordVersion
{
	public int GlobalVersion { get; set; }

	public int LocalVersion { get; set; }

	public string LastModifyingUserId { get; set; }

	public string LastModifyingMachineId { get; set; }
}

/// <summary>
/// An asset the record depends on, by signature and size.
/// </summary>
public class DBAsset
{
	public string Hash { get; set; }

	public long Bytes { get; set; }
}

/// <summary>
/// A record submitted to a group's listing.
/// </summary>
public class Submission
{
	public string Id { get; set; }

	public string GroupId { get; set; }

	public RecordId TargetRecordId { get; set; }

	public DateTime SubmissionTime { get; set; }

	public string SubmittedById { get; set; }

	public bool Featured { get; set; }
}

public class Record : IRecord
{
	public string RecordId { get; set; }

	public string OwnerId { get; set; }

	public string OwnerName { get; set; }

	public string Name { get; set; }

	public string Description { get; set; }

	/// <summary>
	/// "world", "object", "directory", "link", "audio" ...
	/// </summary>
	public string RecordType { get; set; }

	public string AssetURI { get; set; }

	public string ThumbnailURI { get; set; }

	/// <summary>
	/// Inventory path of the record, backslash separated, e.g. "Inventory\Worlds".
	/// </summary>
	public string Path { get; set; }

	public HashSet<string> Tags { get; set; } = new HashSet<string>();

	public RecordVersion Version { get; set; } = new RecordVersion();

	public bool IsPublic { get; set; }

	public bool IsForPatrons { get; set; }

	public bool IsListed { get; set; }

	public bool IsReadOnly { get; set; }

	public bool IsDeleted { get; set; }

	public DateTime CreationTime { get; set; }

	public DateTime LastModificationTime { get; set; }

	public DateTime? FirstPublishTime { get; set; }

	public int Visits { get; set; }

	public int RandomOrder { get; set; }

	public List<Submission> Submissions { get; set; }

	/// <summary>
	/// Every asset URL the record refers to besides its main asset.
	/// </summary>
	public List<string> Manifest { get; set; }

	public List<DBAsset> AssetManifest { get; set; }

	public RecordId CombinedRecordId => new RecordId(OwnerId, RecordId);

	public Uri GetUrl(IPlatformProfile platform) => platform.GetRecordUri(OwnerId, RecordId);

	/// <summary>
	/// Takes owner and id from a record URI of the platform.
	/// </summary>
	public void SetUrl(IPlatformProfile platform, Uri url)
	{
		if (platform is not PlatformProfile profile || !profile.TryParseRecordUri(url, out string ownerId, out string recordId, out bool isId) || !isId)
		{
			throw new ArgumentException("Not a record URI: " + url);
		}
		OwnerId = ownerId;
		RecordId = recordId;
	}

	/// <summary>
	/// Replaces every tag equal to the old text with the new one.
	/// </summary>
	public void ReplaceInTags(string oldValue, string newValue)
	{
		if (Tags == null || !Tags.Remove(oldValue))
		{
			return;
		}
		Tags.Add(newValue);
	}

	/// <summary>
	/// A deep copy as the given record type.
	/// </summary>
	public T Clone<T>() where T : Record, new()
	{
		return (T)JsonSerializer.Deserialize(JsonSerializer.Serialize(this, GetType()), typeof(T));
	}

	public override string ToString() => $"Record {OwnerId}:{RecordId} ({RecordType}) {Name}";
}
