// Replacement for Elements.Assets' TextureCompression: the storage a texture variant asks for, and its mapping onto TextureFormat.
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>
	/// How a texture variant is stored: kept as decoded, raw, or in a block-compressed format.
	/// </summary>
	public enum TextureCompression
	{
		/// <summary>The format of the original file is kept.</summary>
		NoChange,
		/// <summary>A raw format chosen from the image (HDR, alpha).</summary>
		Uncompressed,
		RawRGBA,
		RawRGBAHalf,
		BC1,
		BC3,
		BC5,
		BC6H,
		BC7,
		ETC2_EAC,
		ASTC4x4,
		ASTC6x6,
		ASTC8x8,
		ASTC10x10
	}

	public static class TextureCompressionExtensions
	{
		/// <summary>Whether the variant keeps raw pixels.</summary>
		public static bool IsRaw(this TextureCompression compression) => compression is TextureCompression.NoChange or TextureCompression.Uncompressed or TextureCompression.RawRGBA or TextureCompression.RawRGBAHalf;

		/// <summary>Whether the storage keeps values past 1.</summary>
		public static bool IsHDR(this TextureCompression compression) => compression is TextureCompression.RawRGBAHalf or TextureCompression.BC6H;

		/// <summary>
		/// The texture format of the storage. The raw choices follow the image's metadata: HDR
		/// images (or the Linear profile with no metadata for <see cref="TextureCompression.RawRGBAHalf"/>)
		/// keep half floats, images without alpha take RGB24 where three channel formats are
		/// supported, everything else RGBA32.
		/// </summary>
		public static TextureFormat ToFormat(this TextureCompression compression, ImageMetadataBase metadata, bool threeChannelSupported = false, ColorProfile profile = ColorProfile.sRGB)
		{
			switch (compression)
			{
				case TextureCompression.RawRGBA:
					return TextureFormat.RGBA32;
				case TextureCompression.RawRGBAHalf:
					return TextureFormat.RGBAHalf;
				case TextureCompression.BC1:
					return TextureFormat.BC1;
				case TextureCompression.BC3:
					return TextureFormat.BC3;
				case TextureCompression.BC5:
					return TextureFormat.BC5;
				case TextureCompression.BC6H:
					return TextureFormat.BC6H;
				case TextureCompression.BC7:
					return TextureFormat.BC7;
				case TextureCompression.ETC2_EAC:
					return TextureFormat.ETC2_RGBA8;
				case TextureCompression.ASTC4x4:
					return TextureFormat.ASTC_4x4;
				case TextureCompression.ASTC6x6:
					return TextureFormat.ASTC_6x6;
				case TextureCompression.ASTC8x8:
					return TextureFormat.ASTC_8x8;
				case TextureCompression.ASTC10x10:
					return TextureFormat.ASTC_10x10;
			}
			if (metadata == null)
			{
				return profile == ColorProfile.Linear && compression == TextureCompression.Uncompressed ? TextureFormat.RGBAHalf : TextureFormat.RGBA32;
			}
			if (metadata.IsHDR)
			{
				return TextureFormat.RGBAHalf;
			}
			if (metadata.AlphaData == AlphaChannelData.None && threeChannelSupported)
			{
				return TextureFormat.RGB24;
			}
			return TextureFormat.RGBA32;
		}
	}
}
