/*
 * Generates a 3D texture whose red, green, blue and alpha values each come from a separate
 * SampleChannel call with their own ChannelConfiguration. PrepareAssetUpdateData has every channel
 * copy its synced settings into internal fields, and UpdateTextureData then fills every texel of
 * the bitmap.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.MultichannelSimplexTexture3D", null)]
public partial class MultiChannelSimplexTexture3D : ProceduralTexture3D
{
	/// <summary>
	/// Holds one channel's editable synced settings, plus internal copies that Prepare refreshes.
	/// </summary>
	public class ChannelConfiguration : SyncObject
	{
		public readonly Sync<float3> Offset;

		public readonly Sync<float3> Scale;

		public readonly Sync<bool> Use4D;

		public readonly Sync<float> WOffset;

		[Range(-0.5f, 1.5f, "0.00")]
		public readonly Sync<float> Min;

		[Range(-0.5f, 1.5f, "0.00")]
		public readonly Sync<float> Max;

		[Range(0.1f, 10f, "0.00")]
		public readonly Sync<float> Exp;

		internal float3 offset;

		internal float3 scale;

		internal bool use4D;

		internal float woff;

		internal float min;

		internal float max;

		internal float exp;

		/// <summary>
		/// Defaults give a 0 to 1 range, an exponent of 1 and unit scale. Offset, Use4D and WOffset
		/// keep their type defaults.
		/// </summary>
		protected override void OnAwake()
		{
			base.OnAwake();
			Min.Value = 0f;
			Max.Value = 1f;
			Exp.Value = 1f;
			Scale.Value = float3.One;
		}

		internal void Prepare()
		{
			offset = Offset;
			scale = Scale;
			use4D = Use4D;
			woff = WOffset;
			min = Min;
			max = Max;
			exp = Exp;
		}
	}

	public readonly ChannelConfiguration R;

	public readonly ChannelConfiguration G;

	public readonly ChannelConfiguration B;

	public readonly ChannelConfiguration A;

	/// <summary>
	/// No texture data is cached between updates, so there is nothing to clear.
	/// </summary>
	protected override void ClearTextureData()
	{
	}

	/// <summary>
	/// Refreshes the internal copies in all four channels before the texture is regenerated.
	/// </summary>
	protected override void PrepareAssetUpdateData()
	{
		base.PrepareAssetUpdateData();
		R.Prepare();
		G.Prepare();
		B.Prepare();
		A.Prepare();
	}

	protected override void UpdateTextureData(Bitmap3D tex3D)
	{
		// All four channels are sampled at the same uvw, so they differ only through their
		// configurations.
		tex3D.ForEachPixelUVW((float3 uvw) => new color(SampleChannel(uvw, R), SampleChannel(uvw, G), SampleChannel(uvw, B), SampleChannel(uvw, A)));
	}
}
