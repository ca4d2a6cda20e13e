// Replacement for Elements.Assets' GaussianFormatHelper, GaussianSplatCompressor and ClusteredSH_Data: the byte layout of the encoded splat attribute buffers, chunking, texture sizes and Morton ordering of a cloud.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>Sizes of the encoded splat attribute buffers, per format.</summary>
	public static class GaussianFormatHelper
	{
		/// <summary>Bytes per splat: 3 floats, 16 bits per axis, 11+10+11 bits, or 6+5+5 bits.</summary>
		public static int BytesPerSplat(GaussianVectorFormat format) => format switch
		{
			GaussianVectorFormat.Float32 => 12,
			GaussianVectorFormat.Norm16 => 6,
			GaussianVectorFormat.Norm11 => 4,
			_ => 2
		};

		public static int TotalBytes(GaussianVectorFormat format, int splatCount) => BytesPerSplat(format) * splatCount;

		/// <summary>A full quaternion, or the smallest three in 10 bits with 2 bits naming the largest.</summary>
		public static int TotalBytes(GaussianRotationFormat format, int splatCount) => (format == GaussianRotationFormat.Float32 ? 16 : 4) * splatCount;

		/// <summary>RGBA per splat; BC7 packs 4x4 splats of the color texture into 16 bytes.</summary>
		public static int TotalBytes(GaussianColorFormat format, int splatCount)
		{
			switch (format)
			{
				case GaussianColorFormat.Float32x4:
					return 16 * splatCount;
				case GaussianColorFormat.Float16x4:
					return 8 * splatCount;
				case GaussianColorFormat.BC7:
					int2 size = GaussianSplatCompressor.ComputeTextureWidth(splatCount);
					return (size.x + 3) / 4 * ((size.y + 3) / 4) * 16;
				default:
					return 4 * splatCount;
			}
		}

		/// <summary>The 15 higher band RGB coefficients per splat, or a palette followed by a 16-bit index per splat.</summary>
		public static int TotalBytes(GaussianSHFormat format, int splatCount) => format switch
		{
			GaussianSHFormat.Float32 => 15 * 3 * 4 * splatCount,
			GaussianSHFormat.Float16 => 15 * 3 * 2 * splatCount,
			GaussianSHFormat.Norm11 => 15 * 4 * splatCount,
			_ => ClusteredSH_Data.IndiciesOffset(format) + 2 * splatCount
		};

		public static bool IsClustered(GaussianSHFormat format) => format == GaussianSHFormat.Cluster8k || format == GaussianSHFormat.Cluster32k;
	}

	/// <summary>The layout of clustered spherical harmonics: a palette of half float entries, then the splats' indices into it.</summary>
	public static class ClusteredSH_Data
	{
		/// <summary>Bytes of one palette entry: 15 RGB coefficients as halves.</summary>
		public const int ENTRY_BYTES = 15 * 3 * 2;

		public static int ClusterCount(GaussianSHFormat format) => format == GaussianSHFormat.Cluster32k ? 32768 : 8192;

		/// <summary>Where the indices start: after the palette.</summary>
		public static int IndiciesOffset(GaussianSHFormat format)
		{
			if (!GaussianFormatHelper.IsClustered(format))
			{
				throw new ArgumentException(format + " isn't clustered");
			}
			return ClusterCount(format) * ENTRY_BYTES;
		}
	}

	public static class GaussianSplatCompressor
	{
		/// <summary>How many splats one chunk (with its own bounds) holds.</summary>
		public const int CHUNK_SIZE = 256;

		public static int ChunkCount(int splatCount) => (splatCount + CHUNK_SIZE - 1) / CHUNK_SIZE;

		/// <summary>A texture with a texel per splat: a power of two wide (at most 4096), as tall as needed.</summary>
		public static int2 ComputeTextureWidth(int splatCount)
		{
			int width = 1;
			while (width * width < splatCount && width < 4096)
			{
				width *= 2;
			}
			return new int2(width, Math.Max(1, (splatCount + width - 1) / width));
		}

		/// <summary>The cloud's splats ordered along a Morton (Z-order) curve through its bounds, so near splats sit near in memory.</summary>
		public static GaussianCloud ReorderMorton(GaussianCloud cloud)
		{
			cloud.CalculateBoundingBoxes(out BoundingBox bounds, out _);
			float3 size = bounds.Size;
			List<(ulong code, int index)> order = new List<(ulong, int)>(cloud.SplatCount);
			for (int i = 0; i < cloud.SplatCount; i++)
			{
				float3 p = cloud.Positions[i] - bounds.min;
				uint x = Quantize(p.x, size.x), y = Quantize(p.y, size.y), z = Quantize(p.z, size.z);
				order.Add((Spread(x) | Spread(y) << 1 | Spread(z) << 2, i));
			}
			order.Sort((a, b) => a.code.CompareTo(b.code));
			GaussianCloud result = new GaussianCloud(cloud, null);
			int stride = cloud.ColorStride;
			for (int i = 0; i < order.Count; i++)
			{
				int s = order[i].index;
				result.Positions[i] = cloud.Positions[s];
				result.Rotations[i] = cloud.Rotations[s];
				result.Scales[i] = cloud.Scales[s];
				result.Alphas[i] = cloud.Alphas[s];
				cloud.RawColorData.Slice(s * stride, stride).CopyTo(result.RawColorData.Slice(i * stride, stride));
			}
			return result;
		}

		private static uint Quantize(float value, float size) => size > 0f ? (uint)Math.Clamp(value / size * 2097151f, 0f, 2097151f) : 0u;

		/// <summary>Spreads 21 bits two apart.</summary>
		private static ulong Spread(uint value)
		{
			ulong x = value & 0x1fffff;
			x = (x | x << 32) & 0x1f00000000ffff;
			x = (x | x << 16) & 0x1f0000ff0000ff;
			x = (x | x << 8) & 0x100f00f00f00f00f;
			x = (x | x << 4) & 0x10c30c30c30c30c3;
			x = (x | x << 2) & 0x1249249249249249;
			return x;
		}
	}
}
