using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of every engine asset. A static asset is one variant of the data at a URL, placed and
/// unloaded by its <see cref="AssetVariantManager"/>; a dynamic asset is made and owned by a
/// provider in a world. The load state moves from Created through loading to FullyLoaded or Failed,
/// and to Unloaded at the end.
/// </summary>
public abstract class Asset : IAsset
{
	/// <summary>
	/// Bumped by every scheduled unload, so only the latest schedule acts.
	/// </summary>
	internal int UnloadKey;

	public AssetType AssetType { get; private set; }

	public AssetLoadState LoadState { get; private set; }

	/// <summary>
	/// The URL of a static asset; null for dynamic ones.
	/// </summary>
	public Uri AssetURL { get; private set; }

	public AssetVariantManager VariantManager { get; private set; }

	public AssetManager AssetManager { get; private set; }

	public Engine Engine => AssetManager?.Engine;

	/// <summary>
	/// The provider that made a dynamic asset.
	/// </summary>
	public IAssetProvider Owner { get; internal set; }

	/// <summary>
	/// Seconds a static asset stays loaded after its last request went away.
	/// </summary>
	public virtual float UnloadDelay => 5f;

	public abstract int ActiveRequestCount { get; }

	public abstract IEngineAssetVariantDescriptor TargetVariantDescriptor { get; }

	public event Action<Asset> LoadStateChanged;

	public virtual void InitializeStatic(Uri assetUrl, AssetVariantManager variantManager)
	{
		AssetType = AssetType.Static;
		AssetURL = assetUrl;
		VariantManager = variantManager;
		AssetManager = variantManager.AssetManager;
	}

	public virtual void InitializeDynamic(AssetManager manager)
	{
		AssetType = AssetType.Dynamic;
		AssetManager = manager;
	}

	/// <summary>
	/// Throws for dynamic assets, which have no variants or requests.
	/// </summary>
	protected void CheckStatic()
	{
		if (AssetType != AssetType.Static || VariantManager == null)
		{
			throw new InvalidOperationException("Operation is valid only on static assets: " + this);
		}
	}

	protected void SetLoadState(AssetLoadState state)
	{
		if (LoadState == state)
		{
			return;
		}
		LoadState = state;
		OnLoadStateChanged();
		LoadStateChanged?.Invoke(this);
	}

	protected virtual void OnLoadStateChanged()
	{
	}

	internal abstract bool TryAddRequest(IAssetRequester requester, IEngineAssetVariantDescriptor variantDescriptor);

	internal abstract void RemoveRequest(IAssetRequester requester);

	internal abstract void ForceLoad(Asset requestingAsset, IEngineAssetVariantDescriptor variantDescriptor);

	internal abstract void VariantLoaded(Asset asset);

	internal abstract void QueueUnload();

	/// <summary>
	/// Frees what the asset holds; it is not used afterwards.
	/// </summary>
	public abstract void Unload();
}
