using System;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Provides an asset whose data it generates: each changes stage regenerates the data (on the
/// world's thread, or in the background when <see cref="UseAsyncUpdate"/>), then uploads it to the
/// asset. When generating fails, the provider uploads an error indication instead. Only one update
/// runs at a time; changes during it run another one afterwards.
/// </summary>
public abstract class ProceduralAssetProvider<A> : AssetProvider<A> where A : Asset, new()
{
	private A asset;

	private bool updateRunning;

	private bool updatePending;

	private bool integrated;

	public override A Asset => asset;

	public override bool IsAssetAvailable => asset != null && integrated;

	/// <summary>
	/// Whether the data is generated off the world's thread, through <see cref="UpdateAssetDataAsync"/>.
	/// </summary>
	protected virtual bool UseAsyncUpdate => false;

	protected abstract void AssetCreated(A asset);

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

	protected override void UpdateAsset()
	{
		if (asset == null)
		{
			asset = new A();
			asset.Owner = this;
			asset.InitializeDynamic(AssetManager);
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
		if (UseAsyncUpdate)
		{
			A target = asset;
			StartTask(async delegate
			{
				await default(ToBackground);
				bool ok = await GenerateAsync(target).ConfigureAwait(continueOnCapturedContext: false);
				await default(ToWorld);
				Upload(target, ok);
			});
		}
		else
		{
			bool ok;
			try
			{
				UpdateAssetData(asset);
				ok = true;
			}
			catch (Exception ex)
			{
				ok = Failed(ex);
			}
			Upload(asset, ok);
		}
	}

	private async Task<bool> GenerateAsync(A target)
	{
		try
		{
			await UpdateAssetDataAsync(target).ConfigureAwait(continueOnCapturedContext: false);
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
		try
		{
			GenerateErrorIndication();
			return true;
		}
		catch (Exception ex2)
		{
			UniLog.Error($"Exception generating error indication on {this}:\n{ex2}");
			return false;
		}
	}

	private void Upload(A target, bool hasData)
	{
		if (target != asset || IsDestroyed)
		{
			updateRunning = false;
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
		updateRunning = false;
		if (target != asset)
		{
			return;
		}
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
		if (updatePending)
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
