using System;
using System.Collections.Generic;
using System.Threading.Tasks;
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
	/// What made a dynamic asset, a provider or anything else (a font's glyph atlas, say).
	/// </summary>
	public object OwnerObject { get; private set; }

	/// <summary>
	/// Seconds a static asset stays loaded after its last request went away.
	/// </summary>
	public virtual float UnloadDelay => 5f;

	public abstract int ActiveRequestCount { get; }

	public abstract IEngineAssetVariantDescriptor TargetVariantDescriptor { get; }

	public event Action<Asset> LoadStateChanged;

	/// <summary>
	/// Bumped each time the asset takes new data, so data computed from it can tell it is stale.
	/// </summary>
	public int Version { get; protected set; }

	/// <summary>
	/// How far the download of the asset's file got (0 to 1), while one runs.
	/// </summary>
	public float? DownloadProgress { get; protected set; }

	/// <summary>
	/// Asks the renderer to take this asset's next upload before others.
	/// </summary>
	public bool HighPriorityIntegration { get; set; }

	private readonly HashSet<object> readLocks = new HashSet<object>();

	private object writeLock;

	private readonly Queue<(object owner, bool write, TaskCompletionSource<bool> ready)> lockQueue = new Queue<(object, bool, TaskCompletionSource<bool>)>();

	public virtual void InitializeStatic(Uri assetUrl, AssetVariantManager variantManager)
	{
		AssetType = AssetType.Static;
		AssetURL = assetUrl;
		VariantManager = variantManager;
		AssetManager = variantManager.AssetManager;
	}

	public void SetOwner(object owner)
	{
		OwnerObject = owner;
		Owner = owner as IAssetProvider;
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

	/// <summary>
	/// Marks the load as failed and logs why. A static asset changes state under its variant
	/// manager's lock.
	/// </summary>
	protected void FailLoad(string reason)
	{
		UniLog.Warning($"Failed loading asset {this}: {reason}");
		if (VariantManager != null)
		{
			lock (VariantManager.VariantLock)
			{
				SetLoadState(AssetLoadState.Failed);
			}
		}
		else
		{
			SetLoadState(AssetLoadState.Failed);
		}
	}

	/// <summary>
	/// Completes once the owner may read the asset's data: any number of readers hold it together,
	/// a writer alone. Requests are served in the order they came.
	/// </summary>
	public Task RequestReadLock(object owner)
	{
		return RequestLock(owner, write: false);
	}

	public Task RequestWriteLock(object owner)
	{
		return RequestLock(owner, write: true);
	}

	public void ReleaseReadLock(object owner)
	{
		lock (lockQueue)
		{
			if (!readLocks.Remove(owner))
			{
				throw new InvalidOperationException("This owner holds no read lock on " + this);
			}
			GrantWaitingLocks();
		}
	}

	public void ReleaseWriteLock(object owner)
	{
		lock (lockQueue)
		{
			if (writeLock != owner)
			{
				throw new InvalidOperationException("This owner holds no write lock on " + this);
			}
			writeLock = null;
			GrantWaitingLocks();
		}
	}

	private Task RequestLock(object owner, bool write)
	{
		TaskCompletionSource<bool> ready = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		lock (lockQueue)
		{
			lockQueue.Enqueue((owner, write, ready));
			GrantWaitingLocks();
		}
		return ready.Task;
	}

	private void GrantWaitingLocks()
	{
		while (lockQueue.Count > 0 && writeLock == null)
		{
			(object owner, bool write, TaskCompletionSource<bool> ready) = lockQueue.Peek();
			if (write)
			{
				if (readLocks.Count > 0)
				{
					break;
				}
				writeLock = owner;
			}
			else
			{
				readLocks.Add(owner);
			}
			lockQueue.Dequeue();
			ready.SetResult(result: true);
		}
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
