using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// The loading of one asset URL in a world, shared by the providers that asked for it, for the
/// world's loading progress: the asset counts as loaded once one of them has it fully loaded; a
/// load that fails, or that every provider gave up, leaves the assets to load.
/// </summary>
public class AssetLoadingData
{
	private readonly HashSet<IStaticAssetProvider> providers = new HashSet<IStaticAssetProvider>();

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

	/// <summary>
	/// The provider no longer waits for the asset; when none does, the load is given up.
	/// </summary>
	public void UnregisterProvider(IStaticAssetProvider provider)
	{
		bool givenUp;
		lock (providers)
		{
			givenUp = providers.Remove(provider) && providers.Count == 0 && TryFinish();
		}
		if (givenUp)
		{
			Report(loaded: false);
		}
	}

	/// <summary>
	/// The provider was handed its asset. Returns whether its loading is still followed here: not
	/// when the asset is of another URL, when it is loaded already (it then counts as loaded), or
	/// when this loading is over.
	/// </summary>
	public bool RegisterAsset(IStaticAssetProvider provider, Asset asset)
	{
		bool loaded;
		lock (providers)
		{
			if (finished || asset.AssetURL != URL)
			{
				return false;
			}
			loaded = asset.LoadState == AssetLoadState.FullyLoaded && TryFinish();
		}
		if (loaded)
		{
			Report(loaded: true);
			return false;
		}
		return true;
	}

	public void RegisterFullyLoaded(IStaticAssetProvider provider, Asset asset)
	{
		if (TryFinishLocked())
		{
			Report(loaded: true);
		}
	}

	public void RegisterFailed(IStaticAssetProvider provider, Asset asset)
	{
		if (TryFinishLocked())
		{
			Report(loaded: false);
		}
	}

	/// <summary>
	/// Marks the loading over; true only the first time. Called with the providers locked.
	/// </summary>
	private bool TryFinish()
	{
		if (finished)
		{
			return false;
		}
		finished = true;
		return true;
	}

	private bool TryFinishLocked()
	{
		lock (providers)
		{
			return TryFinish();
		}
	}

	/// <summary>
	/// Tells the world's asset manager how the loading ended. Called outside this object's lock,
	/// since the manager locks its own table first when it registers providers here.
	/// </summary>
	private void Report(bool loaded)
	{
		if (loaded)
		{
			Manager.IncrementLoadedAssets(AssetClass);
		}
		else
		{
			Manager.DecrementAssetsToLoad(AssetClass);
		}
		Manager.UnregisterLoadingData(URL);
	}

	public override string ToString()
	{
		lock (providers)
		{
			return $"{AssetClass} {URL}: {providers.Count} providers{(finished ? ", done" : "")}";
		}
	}
}
