// Part of the replacement for Elements.Assets' fonts: the region of an atlas bitmap a glyph is drawn into, and how glyph space maps onto it.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A glyph's place in an atlas bitmap. The glyph's box (its metrics) fills the region less
	/// <see cref="border"/> pixels on each side. A rotated glyph lies turned a quarter counterclockwise:
	/// its x axis runs up the atlas and its y axis to the left.
	/// </summary>
	public readonly struct GlyphTarget
	{
		public readonly Bitmap2D bitmap;

		public readonly IntRect region;

		public readonly bool rotated;

		public readonly int border;

		public readonly GlyphMetrics metrics;

		public GlyphTarget(Bitmap2D bitmap, IntRect region, bool rotated, int border, in GlyphMetrics metrics)
		{
			this.bitmap = bitmap;
			this.region = region;
			this.rotated = rotated;
			this.border = border;
			this.metrics = metrics;
		}

		/// <summary>The size of the region as the glyph sees it (unrotated).</summary>
		public int2 LocalSize => rotated ? new int2(region.height, region.width) : new int2(region.width, region.height);

		/// <summary>Pixels per em unit along each axis of the glyph.</summary>
		public float2 Scale
		{
			get
			{
				int2 size = LocalSize;
				return new float2(metrics.width > 0f ? MathF.Max(0f, size.x - 2 * border) / metrics.width : 1f,
					metrics.height > 0f ? MathF.Max(0f, size.y - 2 * border) / metrics.height : 1f);
			}
		}

		/// <summary>The glyph-space (em) point where local pixel coordinates start.</summary>
		public float2 Origin
		{
			get
			{
				float2 scale = Scale;
				return new float2(metrics.bearingX - border / scale.x, metrics.bearingY - metrics.height - border / scale.y);
			}
		}

		/// <summary>Writes the pixel at local (unrotated) coordinates.</summary>
		public void Write(int x, int y, in color c)
		{
			if (rotated)
			{
				bitmap.SetPixel(region.x + region.width - 1 - y, region.y + x, c);
			}
			else
			{
				bitmap.SetPixel(region.x + x, region.y + y, c);
			}
		}

		/// <summary>Reads the pixel at local (unrotated) coordinates.</summary>
		public color Read(int x, int y)
		{
			return rotated ? bitmap.GetPixel(region.x + region.width - 1 - y, region.y + x) : bitmap.GetPixel(region.x + x, region.y + y);
		}
	}
}
