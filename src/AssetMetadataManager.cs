/*
 * Computes asset metadata through one shared dataflow queue with bounded parallelism and merges
 * concurrent requests for the same URI. ComputeMetadata registers one pending task per URI under a
 * lock and posts the work to the processor. Every caller awaits that shared task, saves a result
 * of the requested type to the local database, then schedules removal of the URI entry one minute
 * later. A DB-scheme job that waited over ten seconds in the queue first asks the cloud metadata
 * batch before gathering and computing locally.
 */
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;

namespace FenrefenEngine;

public class AssetMetadataManager
{
	public AssetManager AssetManager { get; private set; }
	public Engine Engine => AssetManager.Engine;
	public EngineSkyFrostInterface Cloud => Engine.Cloud;

	private ActionBlock<Func<Task>> processor;
	/// <summary>
	/// Pending or recently finished computations keyed by URI, guarded by locking on the dictionary
	/// itself; entries stay for a minute so repeat requests reuse the result.
	/// </summary>
	private Dictionary<Uri, Task<IAssetMetadata>> metadataComputationTasks = new Dictionary<Uri, Task<IAssetMetadata>>();

	public AssetMetadataManager(AssetManager manager, int maxDegreeOfParallelism)
	{
		AssetManager = manager;

		this.processor = new ActionBlock<Func<Task>>(async (Func<Task> t) => await t().ConfigureAwait(false), new ExecutionDataflowBlockOptions()
		{
			EnsureOrdered = true,
			MaxDegreeOfParallelism = maxDegreeOfParallelism
		});
	}

	public Task<T> FetchCloudMetadata<T>(string hash) where T : class, IAssetMetadata, new()
	{
		return Cloud.MetadataBatch<T>().Request(hash);
	}

	public async Task<T> ComputeMetadata<T>(Uri uri) where T : class, IAssetMetadata, new()
	{
		Task<IAssetMetadata> task;

		lock (this.metadataComputationTasks)
		{
			if (!this.metadataComputationTasks.TryGetValue(uri, out task))
			{
				var computationStart = DateTime.UtcNow;
				var completionSource = new TaskCompletionSource<IAssetMetadata>();
				processor.Post(async () =>
				{
					try
					{
						// The clock starts at posting, so this measures queue wait: posted at 0 s
						// and run at 12 s, the cloud copy is tried first.
						if ((DateTime.UtcNow - computationStart).TotalSeconds > 10 && uri.Scheme == Cloud.Assets.DBScheme)
						{
							var existing = await AssetManager.Cloud.MetadataBatch<T>().Request(Cloud.Assets.DBSignature(uri, onlyID: false)).ConfigureAwait(false);
							if (existing != null)
							{
								completionSource.SetResult(existing);
								return;
							}
						}
						var result = await ComputeMetadataIntern<T>(uri).ConfigureAwait(false);
						completionSource.SetResult(result);
					}
					catch (Exception ex)
					{
						completionSource.SetException(ex);
					}
				});
				task = completionSource.Task;
				this.metadataComputationTasks.Add(uri, task);
			}
		}
		var metadatum = await task.ConfigureAwait(false);
		// A null result from a failed gather, or an entry computed earlier for a different T,
		// yields null and skips saving.
		var typedMetadata = metadatum as T;
		if (typedMetadata != null)
		{
			await Engine.LocalDB.SaveAssetMetadataAsync(typedMetadata).ConfigureAwait(false);
		}
		_ = Task.Run(async () =>
		{
			await Task.Delay(TimeSpan.FromMinutes(1)).ConfigureAwait(false);
			lock (this.metadataComputationTasks)
			{
				this.metadataComputationTasks.Remove(uri);
			}
		});
		return typedMetadata;
	}

	private async Task<IAssetMetadata> ComputeMetadataIntern<T>(Uri assetURL) where T : class, IAssetMetadata, new()
	{
		string asset = await Engine.AssetManager.GatherAssetFile(assetURL).ConfigureAwait(false);
		if (asset == null || !File.Exists(asset))
		{
			UniLog.Warning($"Failed to gather {assetURL}, cannot compute metadata!");
			return null;
		}
		T metadata;
		// Moves the synchronous computation off the calling context.
		await default(ToBackground);
		metadata = AssetMetadataHelper.ComputeMetadata<T>(asset);
		// DB-scheme assets use the same full signature that the cloud lookup above requests.
		if (assetURL.Scheme == Cloud.Assets.DBScheme)
		{
			metadata.AssetIdentifier = Cloud.Assets.DBSignature(assetURL, onlyID: false);
		}
		else
		{
			metadata.AssetIdentifier = assetURL.ToString();
		}
		return metadata;
	}
}
