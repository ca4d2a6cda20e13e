#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// One compute task exists per base file and variant descriptor. Every caller asking for any
/// variant identifier of that descriptor shares it, and the ActionBlock generates it only once.
/// </summary>
public class AssetVariantGenerator
{
	private ActionBlock<ComputeTask> processor;
	private readonly int maxThreads;
	public AssetManager AssetManager { get; private set; }
	public Engine Engine => AssetManager.Engine;
	public EngineSkyFrostInterface Cloud => Engine.Cloud;
	public Store.LocalDB LocalDB => Engine.LocalDB;

	private Dictionary<string, ComputeTask> computeTasks = new();

	private class ComputeTask
	{
		public readonly string key;
		public readonly Uri assetUrl;
		public readonly string baseFile;
		public readonly IAssetVariantDescriptor variantDescriptor;
		public readonly DateTime CreationTime;
		public float AgeSeconds => (float)(DateTime.UtcNow - CreationTime).TotalSeconds;
		private bool finished;
		/// <summary>
		/// Keyed by variant identifier. An entry is created by whichever comes first, a caller's
		/// GetVariant or the generator's SetVariant, so neither has to wait on the other.
		/// </summary>
		private Dictionary<string, TaskCompletionSource<string?>> variantResults = new();

		public ComputeTask(string key, Uri assetUrl, string baseFile, IAssetVariantDescriptor variantDescriptor)
		{
			this.key = key;
			this.assetUrl = assetUrl;
			this.baseFile = baseFile;
			this.variantDescriptor = variantDescriptor;
			CreationTime = DateTime.UtcNow;
		}

		internal Task<string?> GetVariant(string variant)
		{
			TaskCompletionSource<string?>? tcs;
			lock (variantResults)
			{
				// After Finish, a request for a variant that has no entry resolves to null at once.
				// A late caller therefore never waits on a result that nobody will set.
				if (finished && !variantResults.TryGetValue(variant, out tcs))
				{
					tcs = new();
					tcs.SetResult(null);
					return tcs.Task;
				}

				if (!variantResults.TryGetValue(variant, out tcs))
				{
					tcs = new TaskCompletionSource<string?>();
					variantResults.Add(variant, tcs);
				}
			}

			return tcs.Task;
		}

		internal void SetVariant(string variant, string? file)
		{
			TaskCompletionSource<string?>? tcs;
			lock (variantResults)
			{
				if (!variantResults.TryGetValue(variant, out tcs))
				{
					tcs = new TaskCompletionSource<string?>();
					variantResults.Add(variant, tcs);
				}
			}

			// SetResult runs outside the lock and throws if this variant's source was already
			// completed, so each identifier may be set only once.
			tcs.SetResult(file);
		}

		internal void Finish()
		{
			lock (variantResults)
			{
				finished = true;
				foreach (var tcs in variantResults)
				{
					// Variants that already have a file keep it. Only callers still waiting are
					// woken with null.
					if (tcs.Value.Task.IsCompleted)
						continue;
					tcs.Value.TrySetResult(null);
				}
			}
		}
	}

	public AssetVariantGenerator(AssetManager manager, int maxThreads, int maxDegreeOfParallelism)
	{
		this.maxThreads = maxThreads;
		this.AssetManager = manager;

		processor = new ActionBlock<ComputeTask>(
			ComputeVariant,
			new ExecutionDataflowBlockOptions()
			{
				EnsureOrdered = true,
				MaxDegreeOfParallelism = maxDegreeOfParallelism,
			}
		);
	}

	private async Task ComputeVariant(ComputeTask computeTask)
	{
		try
		{
			if (!File.Exists(computeTask.baseFile))
			{
				UniLog.Log("BaseFile doesn't exist: " + computeTask.baseFile);
				return;
			}

			// For DB assets queued more than 10 seconds ago, the whole cloud chain must be
			// gathered to skip generation. The first missing variant falls through to local
			// generation.
			if (computeTask.assetUrl.Scheme == Cloud.Assets.DBScheme && computeTask.AgeSeconds > 10)
			{
				// we enqueued a while ago, let's try loading from the DB
				var chain = computeTask.variantDescriptor.GenerateCloudChainNonGeneric();
				var gotAll = true;
				foreach (var variant in chain)
				{
					var variantIdentifier = variant.VariantIdentifier;
					var result = await Engine.AssetManager
						.GatherAssetFile(new Uri(computeTask.assetUrl, '?' + variant.VariantIdentifier))
						.ConfigureAwait(false);
					if (result != null)
					{
						computeTask.SetVariant(variantIdentifier, result);
					}
					else
					{
						gotAll = false;
						break;
					}
				}

				if (gotAll)
				{
					return;
				}
			}
		
			// Mostly suspend, since these calls run on the ActionBlock worker threads,
			// which generally shouldn't be used to run significant amounts of code.
			// The DB calls are IO bound, at least 10 milliseconds per call and this
			// can block execution of further compute tasks.
			await ((ToBackground)default);
			// The store tasks are collected and awaited so that Finish in the finally block cannot
			// resolve waiters to null before their cache records are written.
			var finishTasks = Pool.BorrowList<Task>();
			AssetVariantHelper.GenerateVariants(computeTask.baseFile, computeTask.variantDescriptor, maxThreads,
				generatedVariant =>
				{
					var task = Task.Run(async () =>
					{
						string? path = null;
						var identifier = generatedVariant.identifier;
						if (generatedVariant.file != null)
						{
							path = await LocalDB.StoreCacheRecordAsync(new Uri(computeTask.assetUrl, "?" + identifier), generatedVariant.file, false);
						}
						else
						{
							UniLog.Warning("Could not generate: " + identifier);
						}

						computeTask.SetVariant(identifier, path);
					});
					finishTasks.Add(task);
				}, null
			);
			await Task.WhenAll(finishTasks).ConfigureAwait(false);
			Pool.Return(ref finishTasks);
		}
		catch (ThreadAbortException)
		{ }
		catch (Exception ex)
		{
			UniLog.Error($"Exception when computing variants for {computeTask.assetUrl}. Variant: {computeTask.variantDescriptor.VariantIdentifier}:\n" + ex, true);
		}
		finally
		{
			// This sits in finally so waiters are released on every path: a missing base file, an
			// early return after a cloud hit, or an exception.
			computeTask.Finish();

			// Remove after delay to allow late requests before removing it.
			// Can happen for example when a world is being closed and the final step
			// is usually removal of all textures by variant. However, assets are
			// removed during the Unloaded/Destroyed stage of a world, the process
			// of removing variants takes a while, there are more worlds open at this
			// point, which might request additional variants during their close process.
			_ = Task.Run(async () =>
			{
				await Task.Delay(TimeSpan.FromMinutes(1)).ConfigureAwait(false);
				lock (computeTasks)
				{
					computeTasks.Remove(computeTask.key);
				}
			});
		}
	}

	public async Task<string?> ComputeVariant(Uri assetUrl, string baseFile, string variant,
		IAssetVariantDescriptor variantDescriptor)
	{
		// For example, base file "a.bin" with descriptor identifier "x" gives the key "a.bin-x".
		// All variant identifiers requested under that descriptor share it.
		var taskKey = baseFile + "-" + variantDescriptor.VariantIdentifier;
		ComputeTask? task = null;
		lock (computeTasks)
		{
			if (!computeTasks.TryGetValue(taskKey, out task))
			{
				task = new ComputeTask(taskKey, assetUrl, baseFile, variantDescriptor);
				computeTasks.Add(taskKey, task);
				// Posting inside the lock queues a task only once per key. The entry stays for a
				// minute after finishing, and requests in that window for variants never set get null.
				processor.Post(task);
			}
		}

		return await task.GetVariant(variant).ConfigureAwait(false);
	}
}
