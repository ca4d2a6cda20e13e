using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;

namespace FenrefenEngine;

/// <summary>
/// Saves and fetches the engine's records. A saved record goes to the local database at once
/// (with its local version raised); records of a user or group are then uploaded to the cloud one
/// at a time, in the order saved. Fetching prefers the local copy of machine records and copies
/// not yet synced; otherwise it asks the cloud and keeps what it gets.
/// </summary>
public class RecordManager
{
	public readonly struct RecordSaveResult
	{
		public readonly bool saved;

		public readonly EngineRecordUploadTask task;

		public RecordSaveResult(bool saved, EngineRecordUploadTask task)
		{
			this.saved = saved;
			this.task = task;
		}
	}

	private readonly Queue<EngineRecordUploadTask> uploads = new Queue<EngineRecordUploadTask>();

	private readonly object _lock = new object();

	private bool uploading;

	private int uploadingVariants;

	public Engine Engine { get; }

	/// <summary>
	/// Records saved and waiting for, or in, their upload.
	/// </summary>
	public int SyncingRecordsCount
	{
		get
		{
			lock (_lock)
			{
				return uploads.Count + (CurrentUploadTask != null ? 1 : 0);
			}
		}
	}

	public int UploadingVariantsCount => uploadingVariants;

	public EngineRecordUploadTask CurrentUploadTask { get; private set; }

	/// <summary>
	/// Why the last upload that failed did so.
	/// </summary>
	public string LastFailReason { get; private set; }

	public RecordManager(Engine engine)
	{
		Engine = engine;
	}

	/// <summary>
	/// Whether records of the owner can be saved from here: this machine's, the signed-in user's,
	/// and their groups'.
	/// </summary>
	public bool CanModify(string ownerId)
	{
		if (ownerId == null)
		{
			return false;
		}
		if (ownerId == Engine.LocalDB.LocalOwnerID)
		{
			return true;
		}
		string userId = Engine.Cloud?.CurrentUserID;
		if (userId == null)
		{
			return false;
		}
		return ownerId == userId || ownerId.GetOwnerType() == OwnerType.Group;
	}

	public Task<CloudResult<Record>> FetchRecord(Uri recordUri)
	{
		if (Engine.Cloud == null || !Engine.Cloud.Records.ExtractRecordID(recordUri, out string ownerId, out string recordId))
		{
			return Task.FromResult(CloudResult<Record>.Fail(HttpStatusCode.BadRequest, "Invalid record URI: " + recordUri));
		}
		return FetchRecord(ownerId, recordId);
	}

	public async Task<CloudResult<Record>> FetchRecord(string ownerId, string recordId)
	{
		List<Record> local = await Engine.LocalDB.FetchRecordsAsync(r => r.OwnerId == ownerId && (r.RecordId == recordId || r.Path == recordId)).ConfigureAwait(continueOnCapturedContext: false);
		Record stored = local.Count > 0 ? local[0] : null;
		if (stored != null && (ownerId.GetOwnerType() == OwnerType.Machine || !stored.IsSynced))
		{
			return CloudResult<Record>.OK(stored);
		}
		if (Engine.Cloud == null)
		{
			return stored != null ? CloudResult<Record>.OK(stored) : CloudResult<Record>.NotFound("Record");
		}
		CloudResult<Record> result = await Engine.Cloud.Records.GetRecord<Record>(ownerId, recordId).ConfigureAwait(continueOnCapturedContext: false);
		if (result.IsOK)
		{
			result.Entity.IsSynced = true;
			await Engine.LocalDB.StoreRecordAsync(result.Entity).ConfigureAwait(continueOnCapturedContext: false);
		}
		else if (stored != null)
		{
			return CloudResult<Record>.OK(stored);
		}
		return result;
	}

	/// <summary>
	/// Stores the record locally and, for a cloud owner, queues its upload (with the graph of its
	/// asset when the caller has it loaded). Not saved when the owner can't be modified from here.
	/// </summary>
	public async Task<RecordSaveResult> SaveRecord(Record record, SavedGraph graph = null)
	{
		if (!CanModify(record.OwnerId))
		{
			LastFailReason = "Cannot modify records of " + record.OwnerId;
			return new RecordSaveResult(saved: false, null);
		}
		record.Version ??= new RecordVersion();
		record.Version.LocalVersion++;
		record.Version.LastModifyingMachineId = Engine.LocalDB.MachineID;
		record.Version.LastModifyingUserId = Engine.Cloud?.CurrentUserID;
		record.LastModificationTime = DateTime.UtcNow;
		record.IsSynced = false;
		if (record.OwnerId.GetOwnerType() == OwnerType.Machine)
		{
			bool stored = await Engine.LocalDB.StoreRecordAsync(record).ConfigureAwait(continueOnCapturedContext: false);
			return new RecordSaveResult(stored, null);
		}
		await Engine.LocalDB.StoreRecordAsync(record).ConfigureAwait(continueOnCapturedContext: false);
		EngineRecordUploadTask task = new EngineRecordUploadTask(Engine, record, graph);
		lock (_lock)
		{
			uploads.Enqueue(task);
			if (!uploading)
			{
				uploading = true;
				Task.Run(RunUploads);
			}
		}
		return new RecordSaveResult(saved: true, task);
	}

	private async Task RunUploads()
	{
		while (true)
		{
			EngineRecordUploadTask task;
			lock (_lock)
			{
				if (uploads.Count == 0)
				{
					uploading = false;
					CurrentUploadTask = null;
					return;
				}
				task = uploads.Dequeue();
				CurrentUploadTask = task;
			}
			if (!await task.RunUpload(CancellationToken.None).ConfigureAwait(continueOnCapturedContext: false))
			{
				LastFailReason = task.FailReason;
				UniLog.Warning($"Upload of record {task.Record.OwnerId}:{task.Record.RecordId} failed: {task.FailReason}");
			}
		}
	}

	/// <summary>
	/// Runs an upload of an asset's variant or metadata in the background, counted while it runs.
	/// </summary>
	public void ScheduleVariantUpload(Func<Task> upload)
	{
		Interlocked.Increment(ref uploadingVariants);
		Task.Run(async delegate
		{
			try
			{
				await upload().ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception uploading an asset variant:\n" + ex);
			}
			finally
			{
				Interlocked.Decrement(ref uploadingVariants);
			}
		});
	}
}
