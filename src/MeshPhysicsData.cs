/*
 * Keeps physics data derived from a mesh in two pinned generations, current and old, so readers
 * can hold one version while a newer one is computed in the background. EnsureUpToDate starts a
 * background task that either builds the data or loads an asset variant, then swaps the result in
 * under _versionLock. Readers pair each GetData with a FreeData for the returned version. A new
 * computation is deferred while an old generation is still pinned. Unload marks the object
 * disposed, and buffers are released once no reader or computation remains.
 */
using BepuPhysics.Collidables;
using BepuUtilities;
using BepuUtilities.Memory;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace FenrefenEngine;

[DataModelType]
public abstract class MeshPhysicsData<D> : IMeshPhysicsData
{
	private object _versionLock = new object();

	protected object _bufferLock = new object();

	private HashSet<IMeshPhysicsDataRequester> _computeRequests = new HashSet<IMeshPhysicsDataRequester>();

	/// <summary>
	/// -1 means nothing has been computed yet; DataReady tests this.
	/// </summary>
	private int _dataVersion = -1;

	/// <summary>
	/// -1 means no old generation is pinned; while it is 0 or more, new computations are deferred.
	/// </summary>
	private int _oldDataVersion = -1;

	private bool _computeRequested;

	private bool _computeRunning;

	private bool _disposed = false;

	/// <summary>
	/// Counts readers of the current version that have not yet called FreeData; a swap moves this
	/// count to _oldDataRefCount.
	/// </summary>
	private int _dataRefCount = 0;

	private int _oldDataRefCount = 0;

	protected D _data;

	private D _oldData;

	public Mesh Mesh { get; private set; }

	public virtual bool DataReady => _dataVersion >= 0;

	public int DataVersion => _dataVersion;

	protected BufferPool bufferPool { get; private set; }

	public void Initialize(Mesh mesh)
	{
		if (Mesh != null)
		{
			throw new InvalidOperationException("Already initialized");
		}
		Mesh = mesh;
		bufferPool = new BufferPool(131072, 16);
	}

	/// <summary>
	/// Pins the current generation; each call must be matched by FreeData with the returned
	/// version, or that generation is never released.
	/// </summary>
	public void GetData(out D data, out int version)
	{
		lock (_versionLock)
		{
			data = _data;
			version = _dataVersion;
			_dataRefCount++;
		}
	}

	public void FreeData(int version)
	{
		if (version < 0)
		{
			throw new ArgumentException("Invalid version: " +  version);
		}
		lock (_versionLock)
		{
			if (version == _dataVersion)
			{
				_dataRefCount--;
			}
			else
			{
				// A version that matches neither generation is not pinned and throws.
				if (version != _oldDataVersion)
				{
					throw new InvalidOperationException($"Version {version} isn't pinned!");
				}
				// When the last reader of the old generation leaves, its release runs on the
				// thread pool, outside this lock.
				if (--_oldDataRefCount == 0 && !_disposed)
				{
					Task.Run(FreeOldVersion);
				}
			}
			if (_disposed && _dataRefCount == 0 && _oldDataRefCount == 0)
			{
				Task.Run(Dispose);
			}
		}
	}

	/// <summary>
	/// Frees the buffers under _bufferLock first, then restarts any computation that EnsureUpToDate
	/// deferred because this generation was pinned.
	/// </summary>
	private void FreeOldVersion()
	{
		lock (_bufferLock)
		{
			Free(ref _oldData);
		}
		lock (_versionLock)
		{
			_oldDataVersion = -1;
			if (_computeRequested)
			{
				_computeRequested = false;
				EnsureUpToDate(null);
			}
		}
	}

	protected abstract void Free(ref D data);

	protected abstract MeshVariantDescriptor GenerateDescriptor(MeshMetadata metadata);

	public void EnsureUpToDate(IMeshPhysicsDataRequester requestee)
	{
		// Unlocked fast path; it is rechecked under the lock because another thread may swap the
		// data in between.
		if (Mesh.Version == DataVersion)
		{
			return;
		}
		lock (_versionLock)
		{
			if (_disposed)
			{
				return;
			}
			if (Mesh.Version == DataVersion)
			{
				return;
			}
			if (requestee != null)
			{
				// Requesters are recorded even when a computation is already running or deferred,
				// and all are notified after the next swap.
				_computeRequests.Add(requestee);
			}
			if (_computeRequested || _computeRunning)
			{
				return;
			}
			// Only two generations can exist, so the request is remembered and FreeOldVersion
			// restarts it.
			if (_oldDataVersion >= 0)
			{
				_computeRequested = true;
				return;
			}
			_computeRunning = true;
		}
		_ = Mesh.Engine.GlobalCoroutineManager.StartBackgroundTask(async () =>
        {
            await default(ToBackground);
            D newData;
            int version;
            if (Mesh.AssetURL == null)
            {
				(newData, version) = await BuildData();
            }
            else
            {
                MeshVariantDescriptor desc = GenerateDescriptor(Mesh.Metadata);
                // When validation returns null, the variant is requested and loaded once the mesh
                // is fully loaded; otherwise empty data with version 0 is stored.
                if (desc.ValidateCloudVariant(Mesh.Metadata) == null)
                {
                    string meshFile = await Mesh.Engine.AssetManager.RequestVariant(Mesh.AssetURL, desc.VariantIdentifier, desc, highPriority: true).ConfigureAwait(continueOnCapturedContext: false);
                    while (Mesh.LoadState != AssetLoadState.FullyLoaded)
                    {
                        await Task.Delay(100);
                        // Polling stops without a swap if the mesh fails or unloads.
                        if (Mesh.LoadState == AssetLoadState.Failed || Mesh.LoadState == AssetLoadState.Unloaded)
                        {
                            return;
                        }
                    }
                    (newData, version) = await LoadData(meshFile);
                }
                else
                {
                    newData = default(D);
                    version = 0;
                }
            }
            lock (_versionLock)
            {
                // The current generation and its reader count become the old ones, and readers of
                // the new data start from zero.
                _oldData = _data;
                _oldDataVersion = _dataVersion;
                _oldDataRefCount = _dataRefCount;
                _data = newData;
                _dataVersion = version;
                _dataRefCount = 0;
                // A replaced generation that nobody pinned is freed right away.
                if (_oldDataRefCount == 0 && _oldDataVersion >= 0)
                {
                    Task.Run(FreeOldVersion);
                }
                foreach (IMeshPhysicsDataRequester computeRequest in _computeRequests)
                {
                    computeRequest.MeshPhysicsDataUpdated();
                }
                _computeRequests.Clear();
                _computeRunning = false;
                // When Unload ran during this computation, disposal happens here.
                if (_disposed && _dataRefCount == 0 && _oldDataRefCount == 0)
                {
                    Dispose();
                }
            }
        });
    }

    protected abstract Task<(D, int)> LoadData(string file);

	protected abstract Task<(D, int)> BuildData();

	internal void Unload()
	{
		lock (_versionLock)
		{
			if (_disposed)
			{
				throw new Exception("Already disposed!");
			}
			_disposed = true;
			if (!_computeRunning && _dataRefCount == 0 && _oldDataRefCount == 0)
			{
				Task.Run(Dispose);
			}
		}
	}

	/// <summary>
	/// Frees both generations under _bufferLock and resets their versions to -1, so DataReady turns
	/// false, then clears the pool.
	/// </summary>
	private void Dispose()
	{
		lock (_bufferLock)
		{
			if (_dataVersion >= 0)
			{
				Free(ref _data);
			}
			if (_oldDataVersion >= 0)
			{
				Free(ref _oldData);
			}
			_dataVersion = -1;
			_oldDataVersion = -1;
			bufferPool.Clear();
		}
	}
}
