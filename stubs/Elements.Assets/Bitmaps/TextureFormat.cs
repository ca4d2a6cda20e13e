// Replacement for the texture pixel format enum (namespace Renderite.Shared, as its users name it) and its helpers, shipped in Elements.Assets for the bitmap code.
using System;

namespace Renderite.Shared
{
	/// <summary>
	/// How the pixels of a bitmap or texture are laid out: raw formats (channels in the named
	/// order, 8 bits each, or 16 bits each for Half and RGBA64, 32 for Float) and block-compressed
	/// ones.
	/// </summary>
	public enum TextureFormat
	{
		Unknown,
		Alpha8,
		R8,
		RGB24,
		RGBA32,
		ARGB32,
		BGRA32,
		RGBA64,
		RGBAHalf,
		ARGBHalf,
		RGBAFloat,
		ARGBFloat,
		BC1,
		BC3,
		BC4,
		BC5,
		BC6H,
		BC7,
		ETC2_RGB,
		ETC2_RGBA8,
		ASTC_4x4,
		ASTC_5x5,
		ASTC_6x6,
		ASTC_8x8,
		ASTC_10x10,
		ASTC_12x12
	}
}

namespace Elements.Assets
{
	using Renderite.Shared;

	public static class TextureFormatExtensions
	{
		public static bool IsHDR(this TextureFormat format) => format is TextureFormat.RGBAHalf or TextureFormat.ARGBHalf or TextureFormat.RGBAFloat or TextureFormat.ARGBFloat or TextureFormat.BC6H;

		public static bool IsBlockCompressed(this TextureFormat format) => format >= TextureFormat.BC1;

		/// <summary>
		/// Bits per pixel; block formats give their average (BC1 is 4).
		/// </summary>
		public static int GetBitsPerPixel(this TextureFormat format)
		{
			return format switch
			{
				TextureFormat.Alpha8 or TextureFormat.R8 => 8,
				TextureFormat.RGB24 => 24,
				TextureFormat.RGBA32 or TextureFormat.ARGB32 or TextureFormat.BGRA32 => 32,
				TextureFormat.RGBA64 or TextureFormat.RGBAHalf or TextureFormat.ARGBHalf => 64,
				TextureFormat.RGBAFloat or TextureFormat.ARGBFloat => 128,
				TextureFormat.BC1 or TextureFormat.BC4 or TextureFormat.ETC2_RGB => 4,
				TextureFormat.BC3 or TextureFormat.BC5 or TextureFormat.BC6H or TextureFormat.BC7 or TextureFormat.ETC2_RGBA8 or TextureFormat.ASTC_4x4 => 8,
				TextureFormat.ASTC_5x5 => 128 / 25,
				TextureFormat.ASTC_6x6 => 128 / 36,
				TextureFormat.ASTC_8x8 => 2,
				TextureFormat.ASTC_10x10 => 128 / 100,
				TextureFormat.ASTC_12x12 => 1,
				_ => throw new ArgumentException("Unknown texture format: " + format)
			};
		}

		/// <summary>
		/// Bytes per pixel of a raw format; block-compressed formats have none and throw.
		/// </summary>
		public static int GetBytesPerPixel(this TextureFormat format)
		{
			if (format.IsBlockCompressed())
			{
				throw new ArgumentException($"{format} is block compressed and has no whole bytes per pixel");
			}
			return format.GetBitsPerPixel() / 8;
		}

		public static bool SupportsAlpha(this TextureFormat format) => format is not (TextureFormat.R8 or TextureFormat.RGB24 or TextureFormat.BC1 or TextureFormat.BC4 or TextureFormat.BC5 or TextureFormat.BC6H or TextureFormat.ETC2_RGB);

		/// <summary>
		/// Whether pixels can be written one by one (raw formats).
		/// </summary>
		public static bool SupportsWrite(this TextureFormat format) => format != TextureFormat.Unknown && !format.IsBlockCompressed();

		/// <summary>
		/// Whether pixels can be read one by one (raw formats).
		/// </summary>
		public static bool SupportsRead(this TextureFormat format) => format.SupportsWrite();

		/// <summary>
		/// The format itself when supported, else the closest supported raw format that keeps HDR
		/// and alpha when it can, or null when none is supported.
		/// </summary>
		public static TextureFormat? FindCompatibleFormat(this TextureFormat format, Func<TextureFormat, bool> supported)
		{
			if (supported(format))
			{
				return format;
			}
			TextureFormat[] candidates = format.IsHDR()
				? new[] { TextureFormat.RGBAHalf, TextureFormat.ARGBHalf, TextureFormat.RGBAFloat, TextureFormat.ARGBFloat, TextureFormat.RGBA32, TextureFormat.ARGB32 }
				: new[] { TextureFormat.RGBA32, TextureFormat.ARGB32, TextureFormat.BGRA32, TextureFormat.RGB24, TextureFormat.RGBAHalf, TextureFormat.RGBAFloat };
			foreach (TextureFormat candidate in candidates)
			{
				if (supported(candidate))
				{
					return candidate;
				}
			}
			return null;
		}
	}
}
