using System;
using System.Collections.Generic;
using Elements.Assets;

namespace FenrefenEngine;

/// <summary>
/// Finds and loads the assets the worlds ask for, for the whole engine. Each asset URL and type
/// has one variant manager holding the loaded variants of that asset; a manager whose last
/// variant went away is removed at the next update, unless a request came for it meanwhile.
/// </summary>
public partial class AssetManager
{
	private readonly Dictionary<AssetID, AssetVariantManager> variantManagers = new Dictionary<AssetID, AssetVariantManager>();

	private readonly HashSet<AssetID> scheduledRemovals = new HashSet<AssetID>();

	public Engine Engine { get; private set; }

	public AssetManager(Engine engine)
	{
		Engine = engine;
	}

	/// <summary>
	/// Places the request on a variant of the asset at the URL that fits the descriptor, making
	/// the asset's variant manager on its first request. The requester is handed the asset.
	/// </summary>
	public void RequestAsset<A>(Uri assetURL, IEngineAssetVariantDescriptor variantDescriptor, IAssetRequester requester, IAssetMetadata metadata) where A : Asset, new()
	{
		AssetID id = new AssetID(assetURL, typeof(A));
		AssetVariantManager manager;
		lock (variantManagers)
		{
			if (!variantManagers.TryGetValue(id, out manager))
			{
				manager = new AssetVariantManager<A>(assetURL, this, metadata);
				variantManagers.Add(id, manager);
			}
		}
		// Placed outside the managers' lock: the asset's callbacks may request other assets.
		manager.RequestAsset(requester, variantDescriptor);
		lock (variantManagers)
		{
			// The manager may have been removed as empty while the request was being placed.
			variantManagers.TryAdd(id, manager);
		}
	}

	/// <summary>
	/// The variant manager of the asset lost its last variant: it is removed at the next update
	/// if it has none then. Called while the variant manager is locked.
	/// </summary>
	public void ScheduleVariantManagerRemoval(AssetID id)
	{
		lock (scheduledRemovals)
		{
			scheduledRemovals.Add(id);
		}
	}

	public void GetVariantManagers(List<AssetVariantManager> list)
	{
		lock (variantManagers)
		{
			list.AddRange(variantManagers.Values);
		}
	}

	/// <summary>
	/// Removes the variant managers scheduled for removal that still have no variant.
	/// </summary>
	internal void Update()
	{
		AssetID[] ids;
		lock (scheduledRemovals)
		{
			if (scheduledRemovals.Count == 0)
			{
				return;
			}
			ids = new AssetID[scheduledRemovals.Count];
			scheduledRemovals.CopyTo(ids);
			scheduledRemovals.Clear();
		}
		lock (variantManagers)
		{
			foreach (AssetID id in ids)
			{
				if (variantManagers.TryGetValue(id, out AssetVariantManager manager) && manager.VariantCount == 0)
				{
					variantManagers.Remove(id);
				}
			}
		}
	}
}
