using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// The loading of one asset URL in a world, shared by every provider loading it. It counts once
/// towards the world's assets to load, and once loaded (or failed) towards the loaded ones; when
/// all its providers go away before that, it is taken off the count again.
/// </summary>
public class AssetLoadingData
{
	private readonly HashSet<IStaticAssetProvider> providers = new HashSet<IStaticAssetProvider>();

	private Asset asset;

	private bool finished;

	public WorldAssetManager Manager { get; private set; }

	public Uri URL { get; private set; }

	public EngineAssetClass AssetClass { get; private set; }

	public AssetLoadingData(WorldAssetManager manager, Uri url, EngineAssetClass assetClass)
	{
		Manager = manager;
		URL = url;
		AssetClass = assetClass;
	}

	public void RegisterProvider(IStaticAssetProvider provider)
	{
		lock (providers)
		{
			providers.Add(provider);
		}
	}

	public void UnregisterProvider(IStaticAssetProvider provider)
	{
		lock (providers)
		{
			if (!providers.Remove(provider) || providers.Count > 0 || finished)
			{
				return;
			}
			finished = true;
		}
		Manager.DecrementAssetsToLoad(AssetClass);
		Manager.UnregisterLoadingData(URL);
	}

	/// <summary>
	/// Takes the asset a provider was given; returns false when the loading is over or the provider
	/// got another asset of the URL than the one tracked (another variant), which isn't tracked.
	/// </summary>
	public bool RegisterAsset(IStaticAssetProvider provider, Asset asset)
	{
		lock (providers)
		{
			if (finished)
			{
				return false;
			}
			this.asset ??= asset;
			return this.asset == asset;
		}
	}

	public void RegisterFullyLoaded(IStaticAssetProvider provider, Asset asset)
	{
		Finish(asset);
	}

	/// <summary>
	/// A failed asset counts as loaded, so the world's loading doesn't wait for it.
	/// </summary>
	public void RegisterFailed(IStaticAssetProvider provider, Asset asset)
	{
		Finish(asset);
	}

	private void Finish(Asset asset)
	{
		lock (providers)
		{
			if (finished || (this.asset != null && this.asset != asset))
			{
				return;
			}
			finished = true;
		}
		Manager.IncrementLoadedAssets(AssetClass);
		Manager.UnregisterLoadingData(URL);
	}

	public override string ToString()
	{
		lock (providers)
		{
			return $"{AssetClass} {URL}: {providers.Count} providers, asset: {asset?.LoadState.ToString() ?? "none"}, finished: {finished}";
		}
	}
}
