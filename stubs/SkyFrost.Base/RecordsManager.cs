// Stand-in for the cloud client library (SkyFrost.Base): records kept in the in-memory store.
// Records uploaded through the stand-in can be read back by owner and id or by URI.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace SkyFrost.Base;

/// <summary>
/// Fetches records by id for repeated lookups.
/// </summary>
public class RecordCache<R> where R : Record, new()
{
	private readonly RecordsManager _records;

	public RecordCache(RecordsManager records)
	{
		_records = records;
	}

	/// <summary>
	/// The record, or null when it cannot be read.
	/// </summary>
	public async Task<R> Get(RecordId id)
	{
		CloudResult<R> result = await _records.GetRecord<R>(id.OwnerId, id.Id).ConfigureAwait(false);
		return result.IsOK ? result.Entity : null;
	}
}

public class RecordsManager
{
	public SkyFrostInterface Cloud { get; }

	public RecordsManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	public bool ExtractRecordID(Uri recordUri, out string ownerId, out string recordId)
	{
		return ExtractRecordID(recordUri, out ownerId, out recordId, out _);
	}

	/// <summary>
	/// Splits a record URI of this platform into owner and record id (or path).
	/// <paramref name="isLinked"/> tells that the URI names the record by its id.
	/// </summary>
	public bool ExtractRecordID(Uri recordUri, out string ownerId, out string recordId, out bool isLinked)
	{
		return Cloud.Platform.TryParseRecordUri(recordUri, out ownerId, out recordId, out isLinked);
	}

	/// <summary>
	/// Whether the signed-in user may read the record: public records, the user's own, and
	/// those of groups the user is a member of.
	/// </summary>
	private bool CanRead(Record record)
	{
		if (record.IsPublic)
		{
			return true;
		}
		string user = Cloud.CurrentUserID;
		if (user == null)
		{
			return false;
		}
		return record.OwnerId == user || Cloud.Groups.IsMember(record.OwnerId, user);
	}

	private bool CanWrite(string ownerId)
	{
		string user = Cloud.CurrentUserID;
		return user != null && (ownerId == user || Cloud.Groups.IsMember(ownerId, user));
	}

	/// <summary>
	/// A record by owner and id, or by owner and inventory path ("Inventory/Worlds/Name").
	/// </summary>
	public Task<CloudResult<R>> GetRecord<R>(string ownerId, string recordIdOrPath) where R : Record, new()
	{
		Record found;
		lock (Cloud.Store.Lock)
		{
			if (RecordHelper.IsValidRecordID(recordIdOrPath))
			{
				Cloud.Store.Records.TryGetValue(new RecordId(ownerId, recordIdOrPath), out found);
			}
			else
			{
				found = FindByPath(ownerId, recordIdOrPath);
			}
			if (found == null || found.IsDeleted)
			{
				return Task.FromResult(CloudResult<R>.NotFound("Record"));
			}
			if (!CanRead(found))
			{
				return Task.FromResult(CloudResult<R>.Fail(HttpStatusCode.Forbidden, "Record is private"));
			}
			return Task.FromResult(CloudResult<R>.OK(found.Clone<R>()));
		}
	}

	private Record FindByPath(string ownerId, string path)
	{
		string normalized = path.Replace('/', '\\').Trim('\\');
		int split = normalized.LastIndexOf('\\');
		string directory = split < 0 ? "" : normalized.Substring(0, split);
		string name = normalized.Substring(split + 1);
		return Cloud.Store.Records.Values.FirstOrDefault((Record r) => string.Equals(r.OwnerId, ownerId, StringComparison.OrdinalIgnoreCase) && string.Equals(r.Path?.Trim('\\') ?? "", directory, StringComparison.OrdinalIgnoreCase) && string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));
	}

	public Task<CloudResult<R>> GetRecord<R>(Uri recordUri) where R : Record, new()
	{
		if (!ExtractRecordID(recordUri, out string ownerId, out string recordId))
		{
			return Task.FromResult(CloudResult<R>.Fail(HttpStatusCode.BadRequest, "Invalid record URI: " + recordUri));
		}
		return GetRecord<R>(ownerId, recordId);
	}

	/// <summary>
	/// A record by URI; an access key issued for the record lets the holder read it even when it
	/// is private.
	/// </summary>
	public async Task<CloudResult<R>> GetRecordCached<R>(Uri recordUri, string accessKey = null) where R : Record, new()
	{
		CloudResult<R> result = await GetRecord<R>(recordUri).ConfigureAwait(false);
		if (result.State != HttpStatusCode.Forbidden || accessKey == null || !ExtractRecordID(recordUri, out string ownerId, out string recordId))
		{
			return result;
		}
		lock (Cloud.Store.Lock)
		{
			if (!Cloud.Store.VerificationKeys.TryGetValue(accessKey, out OneTimeVerificationKey key) || key.Use != VerificationKeyUse.ClaimRecordAccess || key.Expire < DateTime.UtcNow || !key.KeyId.Contains(":" + recordId + ":") || !Cloud.Store.Records.TryGetValue(new RecordId(ownerId, recordId), out Record record))
			{
				return result;
			}
			return CloudResult<R>.OK(record.Clone<R>());
		}
	}

	public RecordCache<R> RecordCache<R>() where R : Record, new() => new RecordCache<R>(this);

	/// <summary>
	/// Stores a record for an owner the signed-in user may write for. A record that exists must
	/// not have been changed since the version the upload started from; each upsert increments
	/// the global version.
	/// </summary>
	public Task<CloudResult<R>> UpsertRecord<R>(R record) where R : Record, new()
	{
		if (!CanWrite(record.OwnerId))
		{
			return Task.FromResult(CloudResult<R>.Fail(HttpStatusCode.Forbidden, "Cannot write records of " + record.OwnerId));
		}
		if (!RecordHelper.IsValidRecordID(record.RecordId))
		{
			return Task.FromResult(CloudResult<R>.Fail(HttpStatusCode.BadRequest, "Invalid record id: " + record.RecordId));
		}
		Record stored = record.Clone<Record>();
		lock (Cloud.Store.Lock)
		{
			RecordId id = stored.CombinedRecordId;
			if (Cloud.Store.Records.TryGetValue(id, out Record existing))
			{
				if (existing.Version.GlobalVersion > (record.Version?.GlobalVersion ?? 0))
				{
					return Task.FromResult(CloudResult<R>.Fail(HttpStatusCode.Conflict, "Record was changed since version " + record.Version?.GlobalVersion));
				}
				stored.CreationTime = existing.CreationTime;
				stored.FirstPublishTime = existing.FirstPublishTime;
				stored.Visits = existing.Visits;
			}
			else
			{
				stored.RandomOrder = Random.Shared.Next();
			}
			DateTime now = DateTime.UtcNow;
			if (stored.CreationTime == default)
			{
				stored.CreationTime = now;
			}
			if (stored.IsPublic && !stored.FirstPublishTime.HasValue)
			{
				stored.FirstPublishTime = now;
			}
			stored.LastModificationTime = now;
			stored.Version = new RecordVersion
			{
				GlobalVersion = (existing?.Version.GlobalVersion ?? 0) + 1,
				LocalVersion = record.Version?.LocalVersion ?? 0,
				LastModifyingUserId = Cloud.CurrentUserID,
				LastModifyingMachineId = Cloud.UID
			};
			Cloud.Store.Records[id] = stored;
			return Task.FromResult(CloudResult<R>.OK(stored.Clone<R>()));
		}
	}

	/// <summary>
	/// The records visible to the signed-in user.
	/// </summary>
	internal List<Record> GetReadableRecords()
	{
		lock (Cloud.Store.Lock)
		{
			return Cloud.Store.Records.Values.Where((Record r) => !r.IsDeleted && CanRead(r)).ToList();
		}
	}
}
