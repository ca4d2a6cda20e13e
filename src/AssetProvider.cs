using System;
using System.Collections.Generic;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Base of the components that provide an asset of type A. The asset is wanted while at least one
/// asset reference points here: the provider then builds or loads it in the changes stage
/// (<see cref="UpdateAsset"/>), and frees it once the last reference went away
/// (<see cref="FreeAsset"/>).
/// </summary>
public abstract class AssetProvider<A> : Component, IAssetProvider<A>, IAssetProvider, ICustomInspector where A : class, IAsset
{
	private readonly HashSet<IAssetRef> references = new HashSet<IAssetRef>();

	private readonly HashSet<IAssetRef> updateListeners = new HashSet<IAssetRef>();

	private bool assetRequested;

	public abstract A Asset { get; }

	public AssetManager AssetManager => Engine.AssetManager;

	public abstract bool IsAssetAvailable { get; }

	public IAsset GenericAsset => Asset;

	public int AssetReferenceCount => references.Count;

	public IEnumerable<IAssetRef> References => references;

	/// <summary>
	/// Whether the provider keeps its asset even when nothing references it.
	/// </summary>
	protected virtual bool AlwaysLoad => false;

	protected abstract void UpdateAsset();

	protected abstract void FreeAsset();

	/// <summary>
	/// Lets a provider rewrite the URL it loads from; the URL stays as given by default.
	/// </summary>
	protected virtual Uri ProcessURL(Uri assetURL)
	{
		return assetURL;
	}

	public void ReferenceSet(IAssetRef reference)
	{
		if (references.Add(reference) && references.Count == 1)
		{
			MarkChangeDirty();
		}
	}

	public void ReferenceFreed(IAssetRef reference)
	{
		if (references.Remove(reference) && references.Count == 0)
		{
			MarkChangeDirty();
		}
	}

	public void RegisterUpdateListener(IAssetRef reference)
	{
		updateListeners.Add(reference);
	}

	public void UnregisterUpdateListener(IAssetRef reference)
	{
		updateListeners.Remove(reference);
	}

	/// <summary>
	/// Loads or rebuilds the asset while it is wanted, frees it when it no longer is.
	/// </summary>
	protected override void OnChanges()
	{
		base.OnChanges();
		if (references.Count > 0 || AlwaysLoad)
		{
			assetRequested = true;
			UpdateAsset();
		}
		else if (assetRequested)
		{
			assetRequested = false;
			FreeAsset();
		}
	}

	protected void AssetCreated()
	{
		SendAssetCreated();
	}

	protected void AssetUpdated()
	{
		SendAssetUpdated();
	}

	protected void AssetRemoved()
	{
		SendAssetRemoved();
	}

	public void SendAssetCreated()
	{
		NotifyListeners();
	}

	public void SendAssetUpdated()
	{
		NotifyListeners();
	}

	public void SendAssetRemoved()
	{
		NotifyListeners();
	}

	/// <summary>
	/// The listening references take the news on the world's thread, where their owners react.
	/// </summary>
	private void NotifyListeners()
	{
		if (updateListeners.Count == 0)
		{
			return;
		}
		RunSynchronously(delegate
		{
			foreach (IAssetRef listener in new List<IAssetRef>(updateListeners))
			{
				listener.AssetUpdated();
			}
		}, immediatellyIfPossible: true);
	}

	public virtual void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (assetRequested)
		{
			assetRequested = false;
			FreeAsset();
		}
	}
}
