/*
 * Derives the base parameter by sampling a texture at the hit point's UV and mapping the chosen
 * channel from MinValue to MaxValue.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class TextureCharacterControllerModifier : MeshColliderCharacterControllerModifier
{
	public readonly Sync<float> MinValue;

	public readonly Sync<float> MaxValue;

	public readonly Sync<ColorChannel> Channel;

	public readonly AssetRef<Texture2D> Texture;

	protected override float ComputeBaseParameter(RaycastHit hit)
	{
		Bitmap2D asset = Texture.Asset?.Data;
		if (asset == null || !asset.Format.SupportsRead())
		{
			// A missing or unreadable texture falls back to MinValue.
			return MinValue;
		}
		try
		{
			Triangle triangle = hit.GetTriangle();
			// The hit point is converted into the collider's local space before the triangle's
			// barycentric coordinates are computed.
			float3 point = hit.Collider.Slot.GlobalPointToLocal(in hit.Point);
			float3 barycentricCoordinate = triangle.GetBarycentricCoordinate(ref point);
			float2 value = triangle.InterpolateUV0(ref barycentricCoordinate);
			// V is flipped before sampling.
			value = new float2(value.x, 1f - value.y);
			color color = asset.SampleUV(ref value);
			float channelValue = color[(int)Channel.Value];
			// For example, Min 0.2, Max 1 and a channel value of 0.5 give 0.6.
			return MathX.Lerp(MinValue, MaxValue, channelValue);
		}
		catch (Exception arg)
		{
			UniLog.Error($"Exception sampling texture on {this}.\n{arg}");
			// Disabling is deferred through RunSynchronously, and MinValue is returned meanwhile.
			RunSynchronously(delegate
			{
				Enabled = false;
			});
		}
		return MinValue.Value;
	}
}
