using System;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Provides an asset whose data it generates: each update first takes the members it needs on the
/// world's thread (<see cref="PrepareAssetUpdateData"/>), then regenerates the data (on the world's
/// thread, or in the background when <see cref="UseAsyncUpdate"/>) and uploads it to the asset.
/// The asset's write lock is held from generating until the upload is integrated, so readers never
/// see half-made data. When generating fails, the provider uploads an error indication instead.
/// Only one update runs at a time; changes during it run another one afterwards.
/// </summary>
public abstract class ProceduralAssetProvider<A> : AssetProvider<A> where A : Asset, new()
{
	public readonly Sync<bool> HighPriorityIntegration;

	private A asset;

	private bool updateRunning;

	private bool updatePending;

	private bool integrated;

	public override A Asset => asset;

	public override bool IsAssetAvailable => asset != null && integrated;

	/// <summary>
	/// How many updates of the asset's data were started.
	/// </summary>
	public int UpdateCount { get; private set; }

	/// <summary>
	/// Whether the last update failed and uploaded the error indication.
	/// </summary>
	public bool Error { get; private set; }

	/// <summary>
	/// Updates are run right away by <see cref="RunManualUpdate"/> instead of in the changes stage.
	/// </summary>
	public bool LocalManualUpdate { get; set; }

	/// <summary>
	/// Whether the data is generated off the world's thread, through <see cref="UpdateAssetDataAsync"/>.
	/// </summary>
	protected virtual bool UseAsyncUpdate => false;

	protected abstract void AssetCreated(A asset);

	/// <summary>
	/// Copies what the generation needs from the provider's members, on the world's thread.
	/// </summary>
	protected virtual void PrepareAssetUpdateData()
	{
	}

	protected abstract void UpdateAssetData(A asset);

	protected abstract ValueTask UpdateAssetDataAsync(A asset);

	protected abstract void UploadAssetData(AssetIntegrated integratedCallback);

	protected abstract void ClearAsset();

	/// <summary>
	/// Fills the asset's data with something that shows generating failed.
	/// </summary>
	protected abstract void GenerateErrorIndication();

	protected virtual void OnAssetIntegrated()
	{
	}

	protected override void OnChanges()
	{
		if (!LocalManualUpdate)
		{
			base.OnChanges();
		}
	}

	/// <summary>
	/// Runs an update now, outside the changes stage.
	/// </summary>
	protected void RunManualUpdate()
	{
		UpdateAsset();
	}

	/// <summary>
	/// Tells the listening references that the asset took data uploaded outside an update.
	/// </summary>
	protected void AssetIntegrationUpdated(bool instanceChanged)
	{
		RunSynchronously(delegate
		{
			if (instanceChanged)
			{
				AssetCreated();
			}
			else
			{
				AssetUpdated();
			}
		}, immediatellyIfPossible: true);
	}

	protected override void UpdateAsset()
	{
		if (asset == null)
		{
			asset = new A();
			asset.Owner = this;
			asset.InitializeDynamic(Engine.AssetManager);
			integrated = false;
			AssetCreated(asset);
		}
		if (updateRunning)
		{
			updatePending = true;
			return;
		}
		updateRunning = true;
		updatePending = false;
		UpdateCount++;
		A target = asset;
		target.HighPriorityIntegration = HighPriorityIntegration.Value;
		PrepareAssetUpdateData();
		Task locked = target.RequestWriteLock(this);
		if (!UseAsyncUpdate && locked.IsCompleted)
		{
			Upload(target, Generate(target));
			return;
		}
		StartTask(async delegate
		{
			await locked.ConfigureAwait(continueOnCapturedContext: false);
			bool ok;
			if (UseAsyncUpdate)
			{
				await default(ToBackground);
				ok = await GenerateAsync(target).ConfigureAwait(continueOnCapturedContext: false);
				await default(ToWorld);
			}
			else
			{
				await default(ToWorld);
				ok = Generate(target);
			}
			Upload(target, ok);
		});
	}

	private bool Generate(A target)
	{
		if (target != asset)
		{
			return false;
		}
		try
		{
			UpdateAssetData(target);
			Error = false;
			return true;
		}
		catch (Exception ex)
		{
			return Failed(ex);
		}
	}

	private async Task<bool> GenerateAsync(A target)
	{
		try
		{
			await UpdateAssetDataAsync(target).ConfigureAwait(continueOnCapturedContext: false);
			Error = false;
			return true;
		}
		catch (Exception ex)
		{
			return Failed(ex);
		}
	}

	private bool Failed(Exception ex)
	{
		UniLog.Error($"Exception generating asset data on {this}:\n{ex}");
		Error = true;
		try
		{
			GenerateErrorIndication();
			return true;
		}
		catch (Exception indicationError)
		{
			UniLog.Error($"Exception generating error indication on {this}:\n{indicationError}");
			return false;
		}
	}

	private void Upload(A target, bool hasData)
	{
		if (target != asset || IsDestroyed)
		{
			target.ReleaseWriteLock(this);
			UpdateFinished();
			return;
		}
		if (!hasData)
		{
			Integrated(target, instanceChanged: false);
			return;
		}
		UploadAssetData(delegate(bool instanceChanged)
		{
			RunSynchronously(delegate
			{
				Integrated(target, instanceChanged);
			}, immediatellyIfPossible: true);
		});
	}

	private void Integrated(A target, bool instanceChanged)
	{
		target.ReleaseWriteLock(this);
		if (target == asset)
		{
			bool first = !integrated;
			integrated = true;
			OnAssetIntegrated();
			if (first || instanceChanged)
			{
				AssetCreated();
			}
			else
			{
				AssetUpdated();
			}
		}
		UpdateFinished();
	}

	/// <summary>
	/// Runs the update that changes asked for while this one ran.
	/// </summary>
	private void UpdateFinished()
	{
		updateRunning = false;
		if (!updatePending || IsDestroyed)
		{
			return;
		}
		if (LocalManualUpdate)
		{
			UpdateAsset();
		}
		else
		{
			MarkChangeDirty();
		}
	}

	protected override void FreeAsset()
	{
		if (asset == null)
		{
			return;
		}
		ClearAsset();
		A removed = asset;
		asset = null;
		integrated = false;
		updatePending = false;
		removed.Unload();
		AssetRemoved();
	}
}
