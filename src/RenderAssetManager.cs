/*
 * Keeps a lock-guarded map from integer asset IDs to renderer assets of one type. It hands out
 * sequential IDs on registration. IDs can be resolved directly or from an AssetCommand, either
 * through an indexer that throws or through a TryGet that returns null.
 */
using System.Collections.Generic;
using Renderite.Shared;

namespace FenrefenEngine
{
    public class RenderAssetManager<A> where A : class, IRendererAsset
    {
        Dictionary<int, A> _assetsById = new Dictionary<int, A>();
        object _lock = new object();
        /// <summary>
        /// Next ID to hand out. It starts at 0 and only grows, so an ID released by UnregisterAsset
        /// is never reissued by this manager.
        /// </summary>
        int _idPool;

        public A this[AssetCommand command]
        {
            get
            {
                return this[command.assetId];
            }
        }

        public A this[int assetId]
        {
            get
            {
                lock (_lock)
                {
                    if (_assetsById.TryGetValue(assetId, out var asset))
                    {
                        return asset;
                    }
                }
                throw new System.ArgumentException($"There is no asset of type {typeof(A)} with AssetID {assetId}");
            }
        }

        public A? TryGet(AssetCommand command)
        {
            return TryGet(command.assetId);
        }

        public A? TryGet(int assetId)
        {
            lock (_lock)
            {
                if (_assetsById.TryGetValue(assetId, out var asset))
                {
                    return asset;
                }
            }
            return null;
        }

        /// <summary>
        /// An asset counts as unregistered while its AssetId is negative. The new ID is only
        /// returned here and is not written to the asset.
        /// </summary>
        internal int RegisterAsset(A asset)
        {
            if (asset.AssetId >= 0)
            {
                throw new System.InvalidOperationException("This renderer asset has already been registered");
            }

            int id;
            lock (_lock)
            {
                id = _idPool++;
                _assetsById.Add(id, asset);
            }
            return id;
        }

        internal void UnregisterAsset(A asset)
        {
            if (asset.AssetId < 0)
            {
                throw new System.InvalidOperationException("This asset is not registered");
            }

            lock (_lock)
            {
                _assetsById.Remove(asset.AssetId);
            }
        }
    }
}
