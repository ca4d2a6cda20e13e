// Stand-in for the cloud client library (SkyFrost.Base): uploading a record with the assets it
// needs to the in-memory store, where it can be read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SkyFrost.Base;

/// <summary>
/// The data of one asset to upload, read from a stream.
/// </summary>
public class AssetData : IDisposable
{
	public Stream Stream { get; }

	public AssetData(Stream stream)
	{
		Stream = stream;
	}

	public static explicit operator AssetData(Stream stream) => new AssetData(stream);

	public void Dispose() => Stream.Dispose();
}

/// <summary>
/// A local asset prepared for upload: the DB URL and signature it gets, its size and file.
/// </summary>
public class AssetUploadData
{
	public Uri appDBURL;

	public string appDBSig;

	public long bytes;

	public string localFile;
}

public abstract class RecordUploadTaskBase<R> where R : Record, new()
{
	/// <summary>
	/// Log each stage of every upload.
	/// </summary>
	public static bool LOG_PROGRESS = false;

	private readonly TaskCompletionSource<bool> _completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

	public SkyFrostInterface BaseCloud { get; }

	public R Record { get; protected set; }

	/// <summary>
	/// Replace the record even when the cloud holds a newer version.
	/// </summary>
	public bool ForceOverwrite { get; }

	public string StageDescription { get; protected set; }

	public float Progress { get; protected set; }

	public bool IsFinished { get; private set; }

	public bool Failed { get; private set; }

	public string FailReason { get; private set; }

	/// <summary>
	/// Completes with true once the record is stored, false when the upload failed.
	/// </summary>
	public Task<bool> Task => _completion.Task;

	protected RecordUploadTaskBase(SkyFrostInterface cloud, R record, bool forceOverwrite)
	{
		BaseCloud = cloud;
		Record = record;
		ForceOverwrite = forceOverwrite;
	}

	protected abstract Task<bool> PrepareRecord(CancellationToken cancellationToken);

	protected abstract Task<bool> PrepareFilesForUpload(CancellationToken cancellationToken);

	/// <summary>
	/// Opens the data of an asset to upload, by lowercase signature.
	/// </summary>
	protected abstract ValueTask<AssetData> ReadFile(string signature);

	protected virtual ValueTask UploadStarted(string signature) => ValueTask.CompletedTask;

	/// <summary>
	/// Keeps the record as the cloud stored it.
	/// </summary>
	protected abstract Task StoreSyncedRecord(R record);

	protected void Fail(string reason)
	{
		if (IsFinished)
		{
			return;
		}
		Failed = true;
		FailReason = reason;
		IsFinished = true;
		if (LOG_PROGRESS)
		{
			Console.WriteLine($"Record upload {Record?.CombinedRecordId} failed: {reason}");
		}
		_completion.TrySetResult(false);
	}

	private void SetStage(string description, float progress)
	{
		StageDescription = description;
		Progress = progress;
		if (LOG_PROGRESS)
		{
			Console.WriteLine($"Record upload {Record?.CombinedRecordId}: {description} ({progress:P0})");
		}
	}

	/// <summary>
	/// Prepares the record, uploads the assets of its manifest the store lacks, stores the record
	/// and hands it back to <see cref="StoreSyncedRecord"/>.
	/// </summary>
	public async Task<bool> RunUpload(CancellationToken cancellationToken)
	{
		try
		{
			SetStage("Preparing record", 0f);
			if (!await PrepareRecord(cancellationToken).ConfigureAwait(false) || !await PrepareFilesForUpload(cancellationToken).ConfigureAwait(false))
			{
				Fail(FailReason ?? "Preparation failed");
				return false;
			}
			List<DBAsset> assets = (Record.AssetManifest ?? new List<DBAsset>()).Where((DBAsset a) => BaseCloud.Assets.GetData(a.Hash) == null).ToList();
			for (int i = 0; i < assets.Count; i++)
			{
				if (cancellationToken.IsCancellationRequested)
				{
					Fail("Record upload task cancelled");
					return false;
				}
				string signature = assets[i].Hash.ToLowerInvariant();
				SetStage($"Uploading asset {i + 1} of {assets.Count}", 0.1f + 0.8f * i / assets.Count);
				await UploadStarted(signature).ConfigureAwait(false);
				using AssetData data = await ReadFile(signature).ConfigureAwait(false);
				using MemoryStream memory = new MemoryStream();
				await data.Stream.CopyToAsync(memory, cancellationToken).ConfigureAwait(false);
				BaseCloud.Assets.StoreData(signature, null, memory.ToArray());
			}
			SetStage("Storing record", 0.9f);
			if (ForceOverwrite)
			{
				CloudResult<R> current = await BaseCloud.Records.GetRecord<R>(Record.OwnerId, Record.RecordId).ConfigureAwait(false);
				if (current.IsOK)
				{
					Record.Version ??= new RecordVersion();
					Record.Version.GlobalVersion = Math.Max(Record.Version.GlobalVersion, current.Entity.Version.GlobalVersion);
				}
			}
			CloudResult<R> result = await BaseCloud.Records.UpsertRecord(Record).ConfigureAwait(false);
			if (!result.IsOK)
			{
				Fail(result.Content);
				return false;
			}
			Record.Version = result.Entity.Version;
			await StoreSyncedRecord(result.Entity).ConfigureAwait(false);
			SetStage("Done", 1f);
			IsFinished = true;
			_completion.TrySetResult(true);
			return true;
		}
		catch (Exception ex)
		{
			Fail("Exception uploading record: " + ex);
			return false;
		}
	}
}
