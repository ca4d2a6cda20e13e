/*
 * Two asset bases build on the shared Asset type. DynamicAsset rejects every
 * static-initialization, request and variant call with NotSupportedException. Asset<V> maps each
 * requester to the variant it asked for and folds those variants into one TargetVariant. When the
 * last holder of a variant leaves, the target may shrink: in place when the target can convert
 * down, otherwise by having the variant manager force-load a second asset, which comes back
 * through VariantLoaded and may take over every request. Loading runs on a thread-pool loop until
 * LoadedVariant matches TargetVariant, taking VariantManager.VariantLock around shared state, and
 * ends in Unload once QueueUnload sets the flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Reports zero active requests and throws on every request, variant and static-initialization
/// entry point, so only the base class's dynamic path stays open.
/// </summary>
public abstract class DynamicAsset : Asset
{
	public override int ActiveRequestCount => 0;

	public override IEngineAssetVariantDescriptor TargetVariantDescriptor => throw new NotSupportedException();

	public override void InitializeStatic(Uri assetUrl, AssetVariantManager variantManager)
	{
		throw new NotSupportedException("Cannot initialize DynamicAsset as static");
	}

	internal override bool TryAddRequest(IAssetRequester requester, IEngineAssetVariantDescriptor variantDescriptor)
	{
		throw new NotSupportedException("Dynamic Assets don't support requests and variants");
	}

	internal override void RemoveRequest(IAssetRequester requester)
	{
		throw new NotSupportedException("Dynamic Assets don't support requests and variants");
	}

	internal override void ForceLoad(Asset requestingAsset, IEngineAssetVariantDescriptor variantDescriptor)
	{
		throw new NotSupportedException("Dynamic Assets don't support requests and variants");
	}

	internal override void VariantLoaded(Asset asset)
	{
		throw new NotSupportedException("Dynamic Assets don't support requests and variants");
	}

	internal override void QueueUnload()
	{
		throw new NotSupportedException("Dynamic Assets don't support requests and variants");
	}
}
public abstract class Asset<V> : Asset where V : class, IEngineAssetVariantDescriptor<V>
{
	/// <summary>
	/// Holds the exact variant each requester asked for, not the combined target; RemoveRequest
	/// uses this value to decrement variantCounter.
	/// </summary>
	protected Dictionary<IAssetRequester, V> requests = new Dictionary<IAssetRequester, V>();

	/// <summary>
	/// Counts requesters per variant; CalculateMinimalTargetVariant folds its keys, so a variant
	/// leaves the minimum only once its count reaches zero.
	/// </summary>
	protected KeyCounter<V> variantCounter = new KeyCounter<V>();

	/// <summary>
	/// True while a ProcessUpdate task is queued or running, so further RunUpdate calls rely on
	/// that loop rereading TargetVariant instead of starting another task.
	/// </summary>
	private bool runningUpdate;

	private bool unload;

	/// <summary>
	/// Set while a force-loaded replacement is pending so CheckAndScheduleDowngrade does not
	/// request a second one; VariantLoaded clears it when the replacement cannot take the requests.
	/// </summary>
	private bool waitingForDowngrade;

	/// <summary>
	/// Once set, RemoveRequest forwards to this asset and TryAddRequest throws.
	/// </summary>
	private Asset<V> relocatedAsset;

	private bool relocatingRequests;

	protected abstract Task LoadTargetVariant(V variant);

	public V LoadedVariant { get; private set; }

	public V TargetVariant { get; private set; }

	public bool ForceUpdate { get; private set; }

	public override IEngineAssetVariantDescriptor TargetVariantDescriptor => TargetVariant;

	/// <summary>
	/// Non-null while this asset was force-loaded on behalf of another; TryAddRequest refuses
	/// requests until VariantLoaded on the requesting asset clears it.
	/// </summary>
	public Asset<V> ForceLoadRequestingAsset { get; private set; }

	public override int ActiveRequestCount => requests.Count;

	/// <summary>
	/// Returns the target that would cover newVariant, or null to reject it. With no requests, an
	/// existing target (as set by ForceLoad) must equal or convert to newVariant. Otherwise
	/// newVariant is merged through CombineWith, and the merge must be reachable from the current
	/// target: target A plus B gives AB, accepted only if A equals AB or A.CanConvertTo(AB). This
	/// relies on TargetVariant being set whenever requests exist, which TryAddRequest ensures.
	/// </summary>
	private V GetNewTargetVariant(V newVariant)
	{
		if (requests.Count == 0)
		{
			if (this.TargetVariant != null)
			{
				if (!this.TargetVariant.Equals(newVariant) && !this.TargetVariant.CanConvertTo(newVariant))
				{
					return null;
				}
				return newVariant;
			}
			return newVariant;
		}
		V combined = this.TargetVariant.CombineWith(newVariant);
		if (combined == null)
		{
			return null;
		}
		if (!this.TargetVariant.Equals(combined))
		{
			if (!this.TargetVariant.CanConvertTo(combined))
			{
				return null;
			}
			return combined;
		}
		return combined;
	}

	/// <summary>
	/// Sets the target directly with no requester, records the asking asset and starts loading;
	/// OnLoadStateChanged reports completion to the manager.
	/// </summary>
	internal override void ForceLoad(Asset requestingAsset, IEngineAssetVariantDescriptor variant)
	{
		CheckStatic();
		if (this.TargetVariant != null || requests.Count > 0)
		{
			throw new Exception("Cannot force load asset that already has active target variant or any requests");
		}
		ForceLoadRequestingAsset = (Asset<V>)requestingAsset;
		TargetVariant = (V)variant;
		RunUpdate();
	}

	internal override bool TryAddRequest(IAssetRequester requester, IEngineAssetVariantDescriptor variantDescriptor)
	{
		CheckStatic();
		if (!(variantDescriptor is V variant))
		{
			throw new Exception("Invalid variant descriptor type: " + variantDescriptor?.GetType());
		}
		if (ForceLoadRequestingAsset != null)
		{
			return false;
		}
		if (relocatedAsset != null)
		{
			throw new Exception("Asset has been relocated, it's illegal to add new requests to the old variant");
		}
		V newTargetVariant = GetNewTargetVariant(variant);
		if (newTargetVariant == null)
		{
			return false;
		}
		TargetVariant = newTargetVariant;
		requests.Add(requester, variant);
		variantCounter.Increment(variant);
		requester.AssignAsset(this);
		// Loading starts only when the loaded variant differs from the new target; otherwise the
		// requester is told at once because the data is already present.
		if (LoadedVariant == null || !LoadedVariant.Equals(TargetVariant))
		{
			RunUpdate();
		}
		else
		{
			requester.AssetLoadStateUpdated(this);
		}
		// The first request on an asset that has already finished reports to the manager here,
		// because no load-state change follows when nothing needs loading.
		if (requests.Count == 1 && (LoadState == AssetLoadState.FullyLoaded || LoadState == AssetLoadState.Failed))
		{
			VariantManager.VariantLoaded(this);
		}
		return true;
	}

	internal override void RemoveRequest(IAssetRequester requester)
	{
		CheckStatic();
		lock (VariantManager.VariantLock)
		{
			if (relocatedAsset != null)
			{
				relocatedAsset.RemoveRequest(requester);
				return;
			}
			// The Dictionary indexer throws KeyNotFoundException for a requester that was never
			// added here.
			V variant = requests[requester];
			requests.Remove(requester);
			// The last request leaving schedules an unload after UnloadDelay instead of unloading
			// now; a variant whose count drops to zero may allow a smaller target.
			if (requests.Count <= 0)
			{
				VariantManager.ScheduleUnload(this, UnloadDelay);
			}
			else if (variantCounter.Decrement(variant) == 0)
			{
				CheckAndScheduleDowngrade();
			}
		}
	}

	/// <summary>
	/// Recomputes the smallest variant that covers the remaining requests. If the current target
	/// can reach it by conversion, this asset reloads in place; otherwise a separate asset is
	/// force-loaded with that variant, and this asset waits for it in VariantLoaded.
	/// </summary>
	private void CheckAndScheduleDowngrade()
	{
		V minimalVariant = CalculateMinimalTargetVariant();
		if (this.TargetVariant.Equals(minimalVariant) || this.TargetVariant.CanConvertTo(minimalVariant))
		{
			TargetVariant = minimalVariant;
			RunUpdate();
		}
		else if (!waitingForDowngrade)
		{
			waitingForDowngrade = true;
			VariantManager.ForceLoad(this, minimalVariant);
		}
	}

	internal override void VariantLoaded(Asset asset)
	{
		// TryAddRequest on otherAsset can call back into the manager during the transfer, and this
		// flag ignores those re-entrant calls.
		if (relocatingRequests)
		{
			return;
		}
		Asset<V> otherAsset = (Asset<V>)asset;
		bool forceLoadRequested = false;
		// A force-loaded asset is handled only by the asset that asked for it; if that asset is
		// already unloading, the replacement is discarded.
		if (otherAsset.ForceLoadRequestingAsset != null)
		{
			if (otherAsset.ForceLoadRequestingAsset != this)
			{
				return;
			}
			if (unload)
			{
				asset.QueueUnload();
				return;
			}
			forceLoadRequested = true;
		}
		// Moves every request only when otherAsset can cover this target. This asset is then marked
		// relocated and unloaded.
		if (otherAsset.TargetVariant.CombineWith(this.TargetVariant) != null && (otherAsset.TargetVariant.Equals(this.TargetVariant) || otherAsset.TargetVariant.CanConvertTo(this.TargetVariant)))
		{
			relocatingRequests = true;
			// Clearing the reservation first lets otherAsset's TryAddRequest accept the
			// transferred requests.
			otherAsset.ForceLoadRequestingAsset = null;
			foreach (KeyValuePair<IAssetRequester, V> request in requests)
			{
				if (!otherAsset.TryAddRequest(request.Key, request.Value))
				{
					throw new Exception("Failed transferring asset request to a compatible variant");
				}
			}
			// Cleared after the loop because modifying a Dictionary while enumerating it throws.
			requests.Clear();
			relocatedAsset = otherAsset;
			QueueUnload();
			relocatingRequests = false;
		}
		else if (forceLoadRequested)
		{
			// The replacement cannot cover the current target, such as when the target changed
			// after the force load began, so it is dropped and a fresh downgrade is computed.
			asset.QueueUnload();
			waitingForDowngrade = false;
			CheckAndScheduleDowngrade();
		}
	}

	/// <summary>
	/// Folds every counted variant with CombineWith, so counts {A:2, B:1} give A.CombineWith(B);
	/// returns null when variantCounter yields nothing. A null result from combining two live
	/// requests throws with every variant listed.
	/// </summary>
	private V CalculateMinimalTargetVariant()
	{
		V combined = null;
		foreach (KeyValuePair<V, int> requested in variantCounter)
		{
			if (combined == null)
			{
				combined = requested.Key;
				continue;
			}
			combined = combined.CombineWith(requested.Key);
			if (combined != null)
			{
				continue;
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.AppendLine("Combining two existing requests resulted in null");
			foreach (KeyValuePair<V, int> variantCount in variantCounter)
			{
				stringBuilder.AppendLine("Variant: " + variantCount.ToString());
			}
			throw new Exception(stringBuilder.ToString());
		}
		return combined;
	}

	/// <summary>
	/// Leaves the manager before setting the flag; the update loop sees unload at its next check,
	/// exits and calls Unload.
	/// </summary>
	internal override void QueueUnload()
	{
		VariantManager.VariantRemoved(this);
		unload = true;
		RunUpdate();
	}

	/// <summary>
	/// Completion or failure is reported to the manager, which can lead to VariantLoaded calls;
	/// requesters hear of every change except the move to Unloaded.
	/// </summary>
	protected override void OnLoadStateChanged()
	{
		if (LoadState == AssetLoadState.FullyLoaded || LoadState == AssetLoadState.Failed)
		{
			VariantManager.VariantLoaded(this);
		}
		if (LoadState == AssetLoadState.Unloaded)
		{
			return;
		}
		foreach (KeyValuePair<IAssetRequester, V> request in requests)
		{
			request.Key.AssetLoadStateUpdated(this);
		}
	}

	/// <summary>
	/// Forces one more LoadTargetVariant pass even when the loaded and target variants already
	/// match; ignored once the asset has failed or unloaded.
	/// </summary>
	protected void ForceAssetUpdate()
	{
		lock (VariantManager.VariantLock)
		{
			if (LoadState != AssetLoadState.Failed && LoadState != AssetLoadState.Unloaded)
			{
				ForceUpdate = true;
				RunUpdate();
			}
		}
	}

	private void RunUpdate()
	{
		if (!runningUpdate)
		{
			runningUpdate = true;
			// Loading runs off the caller's thread; the loop clears runningUpdate once nothing is
			// left to load.
			Task.Run(ProcessUpdate);
		}
	}

	/// <summary>
	/// Each pass snapshots TargetVariant under the lock and stops if it is already loaded,
	/// otherwise loads it and goes round to catch changes made meanwhile. The first completed load
	/// sets FullyLoaded; later loads keep the current state. Any exception marks the asset Failed.
	/// </summary>
	private async Task ProcessUpdate()
	{
		try
		{
			if (LoadState == AssetLoadState.Created)
			{
				lock (VariantManager.VariantLock)
				{
					SetLoadState(AssetLoadState.LoadStarted);
				}
			}
			while (!unload)
			{
				V targetVariant;
				lock (VariantManager.VariantLock)
				{
					targetVariant = TargetVariant;
					if (!ForceUpdate && LoadedVariant != null && LoadedVariant.Equals(targetVariant))
					{
						runningUpdate = false;
						break;
					}
				}
				// The load runs outside the lock so other threads can change TargetVariant
				// meanwhile; the next pass compares again.
				await LoadTargetVariant(targetVariant).ConfigureAwait(continueOnCapturedContext: false);
				LoadedVariant = targetVariant;
				ForceUpdate = false;
				if (LoadState == AssetLoadState.FullyLoaded || LoadState == AssetLoadState.Failed)
				{
					continue;
				}
				lock (VariantManager.VariantLock)
				{
					SetLoadState(AssetLoadState.FullyLoaded);
				}
			}
			// Leaving by break means the target is loaded; only the unload flag goes on to Unload.
			if (!unload)
			{
				return;
			}
			Unload();
			lock (VariantManager.VariantLock)
			{
				SetLoadState(AssetLoadState.Unloaded);
			}
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception processing update for asset {this}. AssetURL: {AssetURL}\n{ex}", stackTrace: true);
			lock (VariantManager.VariantLock)
			{
				SetLoadState(AssetLoadState.Failed);
			}
		}
	}

	/// <summary>
	/// Lets a subclass signal progress during LoadTargetVariant, and never moves a fully loaded
	/// asset back to partial.
	/// </summary>
	protected void SetPartiallyLoaded()
	{
		lock (VariantManager.VariantLock)
		{
			if (LoadState != AssetLoadState.PartiallyLoaded && LoadState != AssetLoadState.FullyLoaded)
			{
				SetLoadState(AssetLoadState.PartiallyLoaded);
			}
		}
	}

	public override string ToString()
	{
		if (base.AssetType == AssetType.Static)
		{
			return $"{GetType().Name}. Static Asset URL: {AssetURL}. State: {LoadState}.";
		}
		return $"{GetType().Name}. Dynamic Asset Owner: {Owner}. State: {LoadState}.";
	}
}
