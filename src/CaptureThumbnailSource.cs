/*
 * Renders a 360-degree equirectangular image from a slot's world position and rotation to use as a
 * world session thumbnail. It can leave every user's root slot out of the render and alpha-blend
 * an overlay texture on top. GetThumbnail passes the component's slot pose, ExcludeUsers and
 * Overlay into the static CaptureThumbnail, and subclasses can reject the overlay by overriding
 * VerifyOverlay.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("World")]
public abstract class CaptureThumbnailSource : Component, IWorldSessionThumbnailSource
{
	public readonly AssetRef<Texture2D> Overlay;

	public abstract float Weight { get; }

	public abstract bool ExcludeUsers { get; }

	public bool HasThumbnail => true;

	public Task<Bitmap2D> GetThumbnail(int2 size)
	{
		return CaptureThumbnail(base.World, size, Slot.GlobalPosition, Slot.GlobalRotation, ExcludeUsers, Overlay.Asset, VerifyOverlay);
	}

	public static async Task<Bitmap2D> CaptureThumbnail(World world, int2 size, float3 position, floatQ orientation, bool excludeUsers, Texture2D overlay = null, Predicate<Bitmap2D> verifyOverlay = null)
	{
		// Callers get a null bitmap instead of an image when the world cannot render.
		if (!world.Render.IsRenderingSupported)
		{
			return null;
		}
		RenderTask task = RenderTask.Equirectangular(position, orientation, size);
		if (excludeUsers)
		{
			// Each user's root slot is excluded, which hides their avatars; users with no root
			// slot are skipped.
			task.excludeObjects = new List<Slot>();
			foreach (User user in world.AllUsers)
			{
				Slot root = user.Root?.Slot;
				if (root != null)
				{
					task.excludeObjects.Add(root);
				}
			}
		}
		Bitmap2D texture = await world.Render.RenderToBitmap(task, false).ConfigureAwait(continueOnCapturedContext: false);
		ToBackground toBackground = default(ToBackground);
		await toBackground;
		if (overlay != null)
		{
			Bitmap2D bitmapToBlend = await overlay.GetOriginalTextureData();
			// The overlay is blended only when no predicate was given or the predicate accepts the
			// decoded bitmap; otherwise the plain render is returned.
			if (verifyOverlay == null || verifyOverlay(bitmapToBlend))
			{
				texture.AlphaBlend(bitmapToBlend);
			}
		}
		return texture;
	}

	protected virtual bool VerifyOverlay(Bitmap2D bitmap)
	{
		return true;
	}
}
