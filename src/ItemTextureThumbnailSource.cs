/*
 * Supplies an item thumbnail from a texture asset, optionally cropped. HasThumbnail needs an
 * assigned asset and, when a crop is set, a crop with positive size on both axes. GetThumbnail
 * holds a read lock on the texture while it reads the original data in the background. It converts
 * data above 32 bits per pixel to RGBA32, crops it, and rescales it to maxSize, and the finally
 * block always releases the lock. The inspector adds a button that removes every other thumbnail
 * source in the hierarchy.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.TextureThumbnailSource", null)]
[Category(new string[] { "Assets" })]
public class ItemTextureThumbnailSource : Component, IItemThumbnailSource, ICustomInspector
{
	public readonly AssetRef<Texture2D> Texture;

	public readonly Sync<Rect?> Crop;

	public bool HasThumbnail
	{
		get
		{
			if (Texture.Asset != null)
			{
				return HasValidSize;
			}
			return false;
		}
	}

	public bool HasValidSize
	{
		get
		{
			if (Crop.Value.HasValue)
			{
				// Fails when any size component is zero or negative; for example, a crop size of
				// (0.5, 0) is invalid.
				return !(Crop.Value.Value.size <= 0f).Any();
			}
			return true;
		}
	}

	public async Task<Bitmap2D> GetThumbnail(int maxSize)
	{
		if (!HasThumbnail)
		{
			throw new InvalidOperationException("Source doesn't have thumbnail. Please check HasThumbnail first");
		}
		Texture2D texture = Texture.Asset;
		// A fresh object identifies this caller's read lock so that exactly this lock is released
		// in finally.
		object lockObj = new object();
		await texture.RequestReadLock(lockObj).ConfigureAwait(continueOnCapturedContext: false);
		try
		{
			await new ToBackground();
			Bitmap2D bitmap2D = await texture.GetOriginalTextureData().ConfigureAwait(continueOnCapturedContext: false);
			if (bitmap2D.BitsPerPixel > 32.0)
			{
				bitmap2D = bitmap2D.ConvertTo(TextureFormat.RGBA32);
			}
			if (Crop.Value.HasValue)
			{
				bitmap2D = bitmap2D.Crop(Crop.Value.Value);
			}
			return bitmap2D.GetRescaled(maxSize);
		}
		finally
		{
			texture.ReleaseReadLock(lockObj);
		}
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Ensure single thumbnail source", OnEnsureSingleThumbnailSource);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnEnsureSingleThumbnailSource(IButton button, ButtonEventData eventData)
	{
		// Collects every other thumbnail source under this slot, destroys each one, then reports
		// the count and disables the button.
		System.Collections.Generic.List<IItemThumbnailSource> thumbnailSources = base.Slot.GetComponentsInChildren<IItemThumbnailSource>((IItemThumbnailSource s) => s != this);
		foreach (IItemThumbnailSource item in thumbnailSources)
		{
			item.Destroy();
		}
		button.LabelText = $"Removed {thumbnailSources.Count} thumbnail sources in hierachy";
		button.Enabled = false;
	}
}
