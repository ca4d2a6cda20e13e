using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace FenrefenEngine;

/// <summary>
/// Component that allows loading Gaussian Splats.
/// </summary>
[Category("Assets")]
public class StaticGaussianSplat : StaticAssetProvider<GaussianSplat, GaussianSplatMetadata, GaussianSplatVariantDescriptor>
{
	/// <inheritdoc />
	public override EngineAssetClass AssetClass => EngineAssetClass.GaussianSplat;

	/// <inheritdoc />
	protected override async ValueTask<GaussianSplatVariantDescriptor> UpdateVariantDescriptor(
		GaussianSplatMetadata metadata, GaussianSplatVariantDescriptor currentVariant)
	{
		var settings = await Settings.GetActiveSettingAsync<GaussianSplatQualitySettings>();
		// A local URL scheme lets the quality settings choose differently for locally stored data.
		// The descriptor is chosen only from the active user settings and metadata.
		var descriptor = settings.GetQualityDescriptor(URL.Value.Scheme == "local", metadata);

		// Null tells the base class the loaded variant is still right, so nothing reloads.
		if (currentVariant != null && currentVariant.Equals(descriptor))
			return null;

		return descriptor;
	}
	
	/// <summary>
	/// Clips the splat with a box. Splats outside the box will be removed and will not be able to be recovered without undo.
	/// </summary>
	/// <param name="bounds">The bounds of the box to clip the splat with.</param>
	/// <returns>A task that returns if the operation succeeds.</returns>
	[SyncMethod]
	public Task<bool> ClipWithBoundingBox(BoundingBox bounds)
	{
		// The explicit cast picks the progress overload over the oriented-box overload. The same
		// pattern is used below.
		return ClipWithBoundingBox(bounds, null);
	}

	/// <summary>
	/// Clips the splat with an oriented box. Splats outside the box will be removed and will not be able to be recovered without undo.
	/// </summary>
	/// <param name="bounds">The bounds of the box to clip the splat with.</param>
	/// <param name="boundsOrientation">The orientation of the box to clip the splat with.</param>
	/// <returns>A task that returns if the operation succeeds.</returns>
	[SyncMethod]
	public Task<bool> ClipWithBoundingBox(BoundingBox bounds, floatQ boundsOrientation)
	{
		return ClipWithBoundingBox(bounds, boundsOrientation, null);
	}

	/// <summary>
	/// Clips the splat with a sphere. Splats outside the sphere will be removed and will not be able to be recovered without undo.
	/// </summary>
	/// <param name="center">The center of the sphere to clip the splat with.</param>
	/// <param name="radius">The radius of the sphere to clip the splat with.</param>
	/// <returns>A task that returns if the operation succeeds.</returns>
	[SyncMethod]
	public Task<bool> ClipWithSphere(float3 center, float radius)
	{
		return ClipWithSphere(center, radius, null);
	}
	/// <summary>
	/// Clips the splat with a cylinder. Splats outside the cylinder will be removed and will not be able to be recovered without undo.
	/// </summary>
	/// <param name="center">The center of the cylinder to clip the splat with.</param>
	/// <param name="radius">The radius of the cylinder to clip the splat with.</param>
	/// <param name="height">The height of the cylinder to clip the splat with.</param>
	/// <param name="orientation">The orientation of the cylinder to clip the splat with.</param>
	/// <returns>A task that returns if the operation succeeds.</returns>
	[SyncMethod]
	public Task<bool> ClipWithCylinder(float3 center, float radius, float height, floatQ orientation)
	{
		return ClipWithCylinder(center, radius, height, orientation, null);
	}

	/// <summary>
	/// Clips the splat with a box. Splats outside the box will be removed and will not be able to be recovered without undo.
	/// </summary>
	/// <param name="bounds">The bounds of the box to clip the splat with.</param>
	/// <param name="progress">An optional progress indicator for the clipping operation.</param>
	/// <returns>A task that returns if the operation succeeds.</returns>
	public Task<bool> ClipWithBoundingBox(BoundingBox bounds, IProgressIndicator progress = null)
	{
		// Clipping is always undoable and has no button, so progress is the only feedback.
		return Process((c, p) => c.ClipWithBoundingBox(bounds, p), null, true, progress);
	}

	/// <summary>
	/// Clips the splat with an oriented box. Splats outside the box will be removed and will not be able to be recovered without undo.
	/// </summary>
	/// <param name="bounds">The bounds of the box to clip the splat with.</param>
	/// <param name="boundsOrientation">The orientation of the box to clip the splat with.</param>
	/// <param name="progress">An optional progress indicator for the clipping operation.</param>
	/// <returns>A task that returns if the operation succeeds.</returns>
	public Task<bool> ClipWithBoundingBox(BoundingBox bounds, floatQ boundsOrientation, IProgressIndicator progress = null)
	{
		return Process((c, p) => c.ClipWithBoundingBox(bounds, boundsOrientation, p), null, true, progress);
	}

	/// <summary>
	/// Clips the splat with a sphere. Splats outside the sphere will be removed and will not be able to be recovered without undo.
	/// </summary>
	/// <param name="center">The center of the sphere to clip the splat with.</param>
	/// <param name="radius">The radius of the sphere to clip the splat with.</param>
	/// <param name="progress">An optional progress indicator for the clipping operation.</param>
	/// <returns>A task that returns if the operation succeeds.</returns>
	public Task<bool> ClipWithSphere(float3 center, float radius, IProgressIndicator progress = null)
	{
		return Process((c, p) => c.ClipWithSphere(center, radius, p), null, true, progress);
	}

	/// <summary>
	/// Clips the splat with a cylinder. Splats outside the cylinder will be removed and will not be able to be recovered without undo.
	/// </summary>
	/// <param name="center">The center of the cylinder to clip the splat with.</param>
	/// <param name="radius">The radius of the cylinder to clip the splat with.</param>
	/// <param name="height">The height of the cylinder to clip the splat with.</param>
	/// <param name="orientation">The orientation of the cylinder to clip the splat with.</param>
	/// <param name="progress">An optional progress indicator for the clipping operation.</param>
	/// <returns>A task that returns if the operation succeeds.</returns>
	public Task<bool> ClipWithCylinder(float3 center, float radius, float height, floatQ orientation, IProgressIndicator progress = null)
	{
		return Process((c, p) => c.ClipWithCylinder(center, radius, height, orientation, p), null, true, progress);
	}

	[SyncMethod]
	private void ColorByIndex(IButton button, ButtonEventData eventData)
	{
		// The returned task is not awaited. Failures are logged inside Process and the button
		// shows the error.
		Process((splat) => splat.ColorSplatsByIndex(), button);
	}

	[SyncMethod]
	private void ReoderMorton(IButton button, ButtonEventData eventData)
	{
		Process((splat) => GaussianSplatCompressor.ReorderMorton(splat), button);
	}

	/// <summary>
	/// Processes the gaussian cloud of this splat using the given processing function.
	/// Processing is done on a background thread.
	/// Undo (if enabled) is done as a whole so it can undo everything at once and not char by char.
	/// </summary>
	/// <param name="processFunc">The processing function to apply to the gaussian cloud.</param>
	/// <param name="button">An optional button to disable and whose text to change while processing.</param>
	/// <param name="undoable">If this operation should be undoable.</param>
	/// <param name="progress">An optional progress reporter to report progress to during processing.</param>
	public Task<bool> Process(Action<GaussianCloud, IProgressIndicator> processFunc, IButton button, bool undoable = true, IProgressIndicator progress = null)
	{
		return StartGlobalTask(async () =>
		{
			try
			{
				// Adapts an in-place action to the function form by returning the same cloud it
				// was given.
				return await this.ProcessAsync((c, p) =>
				{
					processFunc(c, p);
					return c;
				}, button, undoable, progress);
			}
			catch (Exception e)
			{
				// Exceptions are logged and turned into false, so callers of the global task never
				// see a faulted task.
				UniLog.Error("Exception processing:\n" + e, true);
				return false;
			}
		});
	}

	/// <summary>
	/// Processes the gaussian cloud of this splat using the given processing function.
	/// Processing is done on a background thread.
	/// Undo (if enabled) is done as a whole so it can undo everything at once and not char by char.
	/// </summary>
	/// <param name="processFunc">The processing function to apply to the gaussian cloud.</param>
	/// <param name="button">An optional button to disable and whose text to change while processing.</param>
	/// <param name="undoable">If this operation should be undoable.</param>
	public Task<bool> Process(Action<GaussianCloud> processFunc, IButton button, bool undoable = true)
	{
		// The progress indicator passed to the processing function is always discarded here.
		return Process((cloud, progress) => processFunc(cloud), button, undoable);
	}

	/// <summary>
	/// Processes the gaussian cloud of this splat using the given processing function.
	/// Processing is done on a background thread.
	/// Undo (if enabled) is done as a whole so it can undo everything at once and not char by char.
	/// </summary>
	/// <param name="processFunc">The processing function to apply to the gaussian cloud. Function can modify or create a new gaussian cloud.</param>
	/// <param name="button">An optional button to disable and whose text to change while processing.</param>
	/// <param name="undoable">If this operation should be undoable.</param>
	/// <param name="progress">An optional progress reporter to report progress to during processing.</param>
	public Task<bool> Process(Func<GaussianCloud, IProgressIndicator, GaussianCloud> processFunc, IButton button, bool undoable = true, IProgressIndicator progress = null)
	{
		return StartGlobalTask(async () =>
		{
			try
			{
				return await ProcessAsync(processFunc, button, undoable, progress);
			}
			catch (Exception e)
			{
				UniLog.Error("Exception processing:\n" + e, true);
				return false;
			}
		});
	}

	private async Task<bool> ProcessAsync(Func<GaussianCloud, IProgressIndicator, GaussianCloud> processFunc, IButton button, bool undoable, IProgressIndicator progress)
	{
		// Fails early with no data before the button is touched, so its label and enabled state
		// are left unchanged.
		if (Asset == null)
		{
			progress?.ProgressFail(LocaleHelper.AsLocaleKey("GaussianSplat.Processing.FailNoData"));
			return false;
		}

		progress?.UpdateProgress(-1, LocaleHelper.AsLocaleKey("GaussianSplat.Processing.LoadingData"));
		var data = await this.Asset.GetOriginalData();
		if (data == null)
		{
			progress?.ProgressFail(LocaleHelper.AsLocaleKey("GaussianSplat.Processing.FailNoData"));
			return false;
		}

		// The original label is saved to restore afterwards and also names the undo batch.
		var _description = button?.LabelText;
		if (button != null)
		{
			button.LabelText = this.GetLocalized("General.Processing");
			button.Enabled = false;
		}

		// Everything from here until ToWorld runs off the world thread, so no world state may be
		// touched in between.
		await default(ToBackground);
		Uri uri = null;
		try
		{
			// If the original data is the live loaded cloud, it is copied first so processing
			// never mutates what is currently rendered.
			if (data == this.Asset.Data)
			{
				data = new GaussianCloud(data, null);
			}

			// The function may return a new cloud. Whatever it returns is what gets saved.
			data = processFunc(data, progress);

			// Saving in the original encoding's extension keeps the format of the source data.
			uri = await this.Engine.LocalDB
			                .SaveAssetAsync(data, data.OriginalEncoding.GetExtension(), progress)
			                .ConfigureAwait(false);
		}
		catch (Exception e)
		{
			UniLog.Error($"Exception processing gaussian cloud {URL.Value}:\n" + e, true);
			// The button may only be changed on the world thread. It stays disabled after an
			// error, and the rethrow reaches Process's catch.
			await default(ToWorld);
			if (button != null && !button.IsDestroyed)
				button.LabelText = "<color=#f00>Error! Check log.</color>";
			throw;
		}

		// Back on the world thread before the button, progress or URL are touched.
		await default(ToWorld);

		progress?.ProgressDone(LocaleHelper.AsLocaleKey("General.Done"));

		if (button != null && !button.IsDestroyed)
		{
			button.LabelText = _description;
			button.Enabled = true;
		}

		// No URL means nothing was saved, so the asset is left unchanged.
		if (uri == null)
			return false;

		if (undoable)
		{
			// Only the URL swap is recorded, as one batch named after the button label. Undo
			// restores the previous URL, and through it the unclipped data.
			World.BeginUndoBatch(_description);
			URL.UndoableSet(uri);
			World.EndUndoBatch();
		}
		else
		{
			URL.Value = uri;
		}

		return true;
	}

	/// <inheritdoc />
	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);

		var assetData = ui.Root.AttachComponent<GaussianSplatAssetMetadata>();
		assetData.Splat.Target = this;
		ui.Text(LocaleHelper.AsLocaleKey(
			"Inspector.GaussianSplat.SplatInfo",
			("count", assetData.SplatCount),
			("vram", assetData.FormattedMemoryBytes)
		));
		ui.Text(LocaleHelper.AsLocaleKey("Inspector.GaussianSplat.Variant", "variant", assetData.ActualLoadedVariant));

		ui.Button(LocaleHelper.AsLocaleKey("Inspector.GaussianSplat.ColorByIndex"), ColorByIndex);
		ui.Button(LocaleHelper.AsLocaleKey("Inspector.GaussianSplat.ReorderMorton"), ReoderMorton);
	}
}
