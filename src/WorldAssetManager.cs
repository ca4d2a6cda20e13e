/*
 * Counts assets to load and assets loaded per engine asset class, and on each Update turns those
 * counts into totals, a load fraction and a flag that marks initial loading as done.
 * RegisterLoadingAsset keeps one AssetLoadingData per URL under a lock and raises the to-load
 * count only when that URL is first seen. The internal increment, decrement and unregister methods
 * let that loading data move the counters and clear the map. Changes to asset providers can be
 * queued from any thread and are replayed in queue order by SendAssetProviderChanges.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Elements.Core;
using EnumsNET;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class WorldAssetManager : IDisposable
{
	public enum AssetChange
	{
		Created,
		Updated,
		Removed
	}

  /// <summary>
  /// Pairs a provider with the kind of change so both can be queued as one item.
  /// </summary>
  private readonly struct AssetProviderChange(IAssetProvider provider, AssetChange change)
  {
    public readonly IAssetProvider provider = provider;
    public readonly AssetChange change = change;
  }

	public World World { get; private set; }

	public float PercentLoaded { get; private set; }

	/// <summary>
	/// Both arrays are indexed by (int)EngineAssetClass and changed with Interlocked, so counts can
	/// move outside the lock.
	/// </summary>
	private int[] _assetsToLoad;
	private int[] _assetsLoaded;
	/// <summary>
	/// Holds the last total seen and when it changed, which lets Update detect a stalled load.
	/// </summary>
	private int _lastTotalAssetsLoaded;
	private DateTime _lastLoadedAssetsChange;

	public int GetAssetsToLoad(EngineAssetClass assetClass)
	{
		return _assetsToLoad[(int)assetClass];
	}

	public int GetAssetsLoaded(EngineAssetClass assetClass)
	{
		return _assetsLoaded[(int)assetClass];
	}

	public int TotalAssetsToLoad { get; private set; }

	public int TotalAssetsLoaded { get; private set; }

	public bool TrackAssetLoading { get; private set; }

	public bool InitialAssetsLoaded { get; private set; }

	private Dictionary<Uri, AssetLoadingData> activelyLoadingAssets = new Dictionary<Uri, AssetLoadingData>();

	private ConcurrentQueue<AssetProviderChange> assetProviderChanges = new ConcurrentQueue<AssetProviderChange>();

	/// <summary>
	/// Assets registered as local assets will be ignored when sending asset updates over network
	/// </summary>
	private HashSet<Uri> _localAssets = new HashSet<Uri>();

	public WorldAssetManager(World world)
	{
		this.World = world;
		TrackAssetLoading = true;
    // Sized by the enum's member count, so any EngineAssetClass used as an index must cast to a
    // value below this count.
    int c = EnumsNET.Enums.GetMemberCount<EngineAssetClass>(EnumMemberSelection.All);
		_assetsToLoad = new int[c];
		_assetsLoaded = new int[c];
  }

  public void Update()
	{
		TotalAssetsToLoad = _assetsToLoad.Sum();
		TotalAssetsLoaded = _assetsLoaded.Sum();

		if (TotalAssetsLoaded != _lastTotalAssetsLoaded)
		{
			_lastTotalAssetsLoaded = TotalAssetsLoaded;
			_lastLoadedAssetsChange = DateTime.UtcNow;
		}

		if (!InitialAssetsLoaded)
		{
			// For example, 45 loaded of 50 gives 0.9; with nothing to load, 0/0 gives NaN.
			PercentLoaded = TotalAssetsLoaded / (float)TotalAssetsToLoad;
		}

		if (!InitialAssetsLoaded)
		{
			if (World.Time.LocalWorldTime > 10.0)
			{
				// Checked only after 10 seconds of local world time: finished when every asset is
				// loaded, or when the total has not changed for a minute and more than 90% is
				// loaded, so exactly 0.9 does not count.
				if (TotalAssetsLoaded >= TotalAssetsToLoad || 
					((DateTime.UtcNow - _lastLoadedAssetsChange).TotalMinutes >= 1.0 
					&& PercentLoaded > 0.9f)) // something has gone wrong, give up on tracking
				{
					InitialAssetsLoaded = true;
					PercentLoaded = 1f;
				}
			}
		}

		if (TrackAssetLoading)
		{
			if (World.Time.LocalWorldTime > 10.0)
			{
				// Turns off once after 10 seconds and is never turned back on here.
				TrackAssetLoading = false;
			}
		}

		// Pressing F10 logs every asset still being loaded.
		if (World.InputInterface.GetKeyDown(Key.F10))
		{
			UniLog.Log("Actively Loading Assets for: " + World.RawName);
			lock (activelyLoadingAssets)
			{
				foreach (var kv in activelyLoadingAssets)
				{
					UniLog.Log(kv.Value);
				}
			}
		}
	}

	/// <summary>
	/// Starts loading an asset for provider. If an asset loading is already in progress, registers the provider with that asset loading
	/// </summary>
	public AssetLoadingData RegisterLoadingAsset(Uri url, IStaticAssetProvider provider)
	{
		lock (activelyLoadingAssets)
		{
			// A second provider for the same URL joins the existing loading data, so that asset is
			// counted only once.
			if (!activelyLoadingAssets.TryGetValue(url, out var assetLoadingData))
			{
				assetLoadingData = new AssetLoadingData(this, url, provider.AssetClass);
				activelyLoadingAssets.Add(url, assetLoadingData);

				IncrementAssetsToLoad(assetLoadingData.AssetClass);
			}

			assetLoadingData.RegisterProvider(provider);
			return assetLoadingData;
		}
	}

	internal void IncrementAssetsToLoad(EngineAssetClass assetClass)
	{
		Interlocked.Increment(ref _assetsToLoad[(int)assetClass]);
	}

	internal void DecrementAssetsToLoad(EngineAssetClass assetClass)
	{
		ref var n = ref _assetsToLoad[(int)assetClass];
		// Throws rather than letting the count go below zero.
		if (n == 0)
		{
			throw new InvalidOperationException($"Number of assets of type {assetClass} to load is 0, cannot decrement");
		}

		Interlocked.Decrement(ref n);
	}

	internal void IncrementLoadedAssets(EngineAssetClass assetClass)
	{
		Interlocked.Increment(ref _assetsLoaded[(int)assetClass]);
	}

	internal void UnregisterLoadingData(Uri url)
	{
		lock (activelyLoadingAssets)
		{
			// Throws when the URL was never registered or was already removed.
			if (!activelyLoadingAssets.Remove(url))
			{
				throw new InvalidOperationException($"Data is not registered for asset: {url}");
			}
		}
	}

	public void RegisterLocalAsset(Uri uri)
	{
		_localAssets.Add(uri);
	}

	public bool HasLocalAsset(Uri uri)
	{
		// After Dispose the set is null, and this returns false.
		return _localAssets?.Contains(uri) == true;
	}

	/// <summary>
	/// Queues a local asset to be added after this frame
	/// </summary>
	public void QueueAssetCreated(IAssetProvider provider)
	{
		assetProviderChanges.Enqueue(new AssetProviderChange(provider, AssetChange.Created));
	}

	/// <summary>
	/// Queues a local asset to be modified after this frame
	/// </summary>
	public void QueueAssetUpdated(IAssetProvider provider)
	{
		assetProviderChanges.Enqueue(new AssetProviderChange(provider, AssetChange.Updated));
	}

	/// <summary>
	/// Queues a local asset to be removed after this frame
	/// </summary>
	public void QueueAssetRemoved(IAssetProvider provider)
	{
		assetProviderChanges.Enqueue(new AssetProviderChange(provider, AssetChange.Removed));
	}

	/// <summary>
	/// Outside of the main loop, asset providers can be added/removed/updated, which should send messages over the network
	/// </summary>
	public void SendAssetProviderChanges()
	{
		// Drains until the queue is empty, so changes enqueued during the loop are sent in the
		// same call; unknown change values are skipped.
		while (assetProviderChanges.TryDequeue(out var apc))
		{
			switch (apc.change)
			{
				case AssetChange.Created:
					apc.provider.SendAssetCreated();
					break;
				case AssetChange.Updated:
					apc.provider.SendAssetUpdated();
					break;
				case AssetChange.Removed:
					apc.provider.SendAssetRemoved();
					break;
				default:
					break;
			}
		}
	}

	public void Dispose()
	{
		_localAssets = null;
		World = null;
	}
}
