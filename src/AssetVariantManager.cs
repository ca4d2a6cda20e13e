/*
 * Keeps every variant of one asset URL for asset type A. Each request goes to an existing variant
 * that accepts it, with variants already holding active requests tried first, and a new variant is
 * created only when none accepts it. VariantLock guards the variant list and the delayed unload
 * check. When the last variant is removed, the manager asks AssetManager to schedule its own
 * removal under the URL and type.
 */
#nullable enable

namespace FenrefenEngine;

using Elements.Assets;
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

public abstract class AssetVariantManager
{
	public readonly Uri AssetURL;
	public readonly AssetManager AssetManager;
	public Engine Engine => AssetManager.Engine;
	public readonly IAssetMetadata Metadata;

	public abstract int VariantCount { get; }
	public abstract Type AssetType { get; }
	
	/// <summary>
	/// Lets the delayed unload check in ScheduleUnload run under the same lock as request routing
	/// and variant notification.
	/// </summary>
	internal readonly object VariantLock = new object();

	public abstract void RequestAsset(IAssetRequester requester, IEngineAssetVariantDescriptor variantDescriptor);

	public AssetVariantManager(Uri assetUrl, AssetManager manager, IAssetMetadata metadata)
	{
		AssetURL = assetUrl;
		AssetManager = manager;
		Metadata = metadata;
	}

	internal abstract void VariantLoaded(Asset asset);
	internal abstract void VariantRemoved(Asset asset);
	internal abstract Asset ForceLoad(Asset requestingAsset, IEngineAssetVariantDescriptor descriptor);

	internal void ScheduleUnload(Asset asset, float time)
	{
		// Bumping UnloadKey cancels any earlier pending unload. If this is called twice, the first
		// delayed task holds the older key, sees that it differs and returns, so only the latest
		// schedule can unload.
		asset.UnloadKey++;
		var _key = asset.UnloadKey;
		Task.Run(async () =>
		{
			try
			{
				await Task.Delay(TimeSpan.FromSeconds(time)).ConfigureAwait(false);
				lock (VariantLock)
				{
					if (asset.UnloadKey != _key)
						return;
					// An asset that gained a request during the delay stays loaded.
					if (asset.ActiveRequestCount > 0)
						return;

					asset.QueueUnload();
				}
			}
			catch (Exception e)
			{
				UniLog.Error("Exception scheduling asset unload:\n" + e, true);
			}
		});
	}
}

public class AssetVariantManager<A> : AssetVariantManager where A : Asset, new()
{
	override public int VariantCount => variants.Count;
	override public Type AssetType => typeof(A);

	private List<A> variants = new();

	public AssetVariantManager(Uri assetUrl, AssetManager manager, IAssetMetadata metadata) : base(assetUrl, manager, metadata)
	{
	}

	public void ForEachVariant(Action<A> action)
	{
		// The action runs while VariantLock is held, so the list cannot change under it from
		// request routing or VariantLoaded.
		lock (this.VariantLock)
		{
			foreach (var variant in variants)
			{
				action(variant);
			}
		}
	}

	public override void RequestAsset(IAssetRequester requester, IEngineAssetVariantDescriptor variantDescriptor)
	{
		lock (VariantLock)
		{
			// First, look for a preferably active variant which has identical options
			foreach (var _variant in variants)
			{
				var variant = _variant;
				if (variant.ActiveRequestCount > 0)
				{
					if (variant.TryAddRequest(requester, variantDescriptor))
					{
						return;
					}
				}
			}

			// Otherwise try to place the request on an inactive variant
			foreach (var _variant in variants)
			{
				var variant = _variant;
				if (variant.ActiveRequestCount == 0)
				{
					if (variant.TryAddRequest(requester, variantDescriptor))
					{
						return;
					}
				}
			}

			// Request is different from all variants, so a new variant is necessary
			var newVariant = new A();
			// The new variant is bound to this manager's URL and added to the list before it takes
			// its first request.
			newVariant.InitializeStatic(AssetURL, this);
			variants.Add(newVariant);

			// This should always succeed, since the asset has no active requests
			if (!newVariant.TryAddRequest(requester, variantDescriptor))
				throw new Exception("Failed adding request to new variant");
		}
	}

	internal override void VariantRemoved(Asset asset)
	{
		// Once the list is empty, the manager schedules its own removal, keyed by the URL and type
		// A.
		variants.Remove((A)asset);
		if (variants.Count == 0)
		{
			AssetManager.ScheduleVariantManagerRemoval(new AssetID(AssetURL, typeof(A)));
		}
	}

	internal override void VariantLoaded(Asset asset)
	{
		lock (VariantLock)
		{
			// Every variant other than the loaded one is told about it. Walking from the end
			// leaves the indexes still to visit unchanged if an entry at or after the current
			// index is removed during a callback.
			for (int i = variants.Count - 1; i >= 0; i--)
			{
				if (!ReferenceEquals(variants[i], asset))
					variants[i].VariantLoaded(asset);
			}
		}
	}

	internal override Asset ForceLoad(Asset requestingAsset, IEngineAssetVariantDescriptor descriptor)
	{
		// Unlike RequestAsset, no existing variant is tried. A fresh variant is force loaded for
		// the requesting asset with the given descriptor, then added to the list and returned.
		var newVariant = new A();
		newVariant.InitializeStatic(AssetURL, this);
		newVariant.ForceLoad(requestingAsset, descriptor);
		variants.Add(newVariant);
		return newVariant;
	}
}
