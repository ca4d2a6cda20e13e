// Stand-in for the cloud client library (SkyFrost.Base): the owner-and-id pair naming a record.
using System;

namespace SkyFrost.Base;

/// <summary>
/// Names a record by owner and record id. Its text form is "ownerId:recordId".
/// </summary>
public readonly struct RecordId : IEquatable<RecordId>
{
	public readonly string OwnerId;

	public readonly string Id;

	public bool IsValid => IdUtil.GetOwnerType(OwnerId) != OwnerType.INVALID && RecordHelper.IsValidRecordID(Id);

	public RecordId(string ownerId, string id)
	{
		OwnerId = ownerId;
		Id = id;
	}

	public Uri ToURL(IPlatformProfile platform) => platform.GetRecordUri(OwnerId, Id);

	/// <summary>
	/// Parses "ownerId:recordId"; both parts must be well formed.
	/// </summary>
	public static bool TryParse(string str, out RecordId id)
	{
		id = default;
		if (string.IsNullOrWhiteSpace(str))
		{
			return false;
		}
		int separator = str.IndexOf(':');
		if (separator <= 0 || separator == str.Length - 1)
		{
			return false;
		}
		RecordId parsed = new RecordId(str.Substring(0, separator), str.Substring(separator + 1));
		if (!parsed.IsValid)
		{
			return false;
		}
		id = parsed;
		return true;
	}

	public bool Equals(RecordId other)
	{
		return string.Equals(OwnerId, other.OwnerId, StringComparison.OrdinalIgnoreCase) && string.Equals(Id, other.Id, StringComparison.OrdinalIgnoreCase);
	}

	public override bool Equals(object obj) => obj is RecordId other && Equals(other);

	public override int GetHashCode() => HashCode.Combine(OwnerId?.ToLowerInvariant(), Id?.ToLowerInvariant());

	public static bool operator ==(RecordId a, RecordId b) => a.Equals(b);

	public static bool operator !=(RecordId a, RecordId b) => !a.Equals(b);

	public override string ToString() => OwnerId + ":" + Id;
}
