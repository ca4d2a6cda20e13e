/*
 * Provides world thumbnails from an assigned texture at weight 1, reading its original pixel data
 * under a read lock.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("World")]
public class WorldTextureThumbnailSource : Component, IWorldThumbnailSource, IWorldSessionThumbnailSource
{
	public readonly AssetRef<Texture2D> Texture;

	public bool HasThumbnail => Texture.Asset != null;

	public float Weight => 1f;

	public async Task<Bitmap2D> GetThumbnail(int2 size)
	{
		if (!HasThumbnail)
		{
			throw new InvalidOperationException("Source doesn't have thumbnail. Please check HasThumbnail first");
		}
		Texture2D tex = Texture.Asset;
		// A fresh object serves as the lock owner token, so the finally block releases exactly
		// this request even if reading or rescaling throws.
		object lockObj = new object();
		await tex.RequestReadLock(lockObj).ConfigureAwait(continueOnCapturedContext: false);
		try
		{
			await default(ToBackground);
			Bitmap2D texture2D = await tex.GetOriginalTextureData().ConfigureAwait(continueOnCapturedContext: false);
			// Formats wider than 32 bits per pixel become RGBA32 before the point-filtered rescale
			// without alpha.
			if (texture2D.BitsPerPixel > 32.0)
			{
				texture2D = texture2D.ConvertTo(Renderite.Shared.TextureFormat.RGBA32);
			}
			return texture2D.GetRescaled(size, sRGB: false, hasAlpha: false, Filtering.Point, null);
		}
		finally
		{
			tex.ReleaseReadLock(lockObj);
		}
	}
}
