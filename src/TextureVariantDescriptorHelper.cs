/*
 * Decides whether two texture variant descriptors can share one variant. CanConvertTo requires
 * equal exact-variant flags, asset type, compression, quality, mipmaps and profile.
 * CombineParameters merges two non-exact descriptors into one parameter set, relying on
 * CombineCompression to settle differing compressions, and returns null on any clash.
 * CheckPairMatch tests an unordered pair of compression values.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public static partial class TextureVariantDescriptorHelper
{
	public struct TextureVariantParameters
	{
		public TextureCompression compression;

		public int compressionQuality;

		public TextureFilterMode filterMode;

		public int aniso;

		public float mipmapBias;
	}

	/// <summary>
	/// Returns true only when every compared property matches exactly; filter mode, anisotropic
	/// level and mip map bias are not compared, so two descriptors differing only in those still
	/// convert.
	/// </summary>
	public static bool CanConvertTo(IEngineTextureVariantDescriptor source, IEngineTextureVariantDescriptor target)
	{
		if (source.RequireExactVariant != target.RequireExactVariant)
		{
			return false;
		}
		if (source.CorrespondingAssetType != target.CorrespondingAssetType)
		{
			return false;
		}
		if (source.TextureCompression != target.TextureCompression)
		{
			return false;
		}
		if (source.CompressionQuality != target.CompressionQuality)
		{
			return false;
		}
		if (source.MipMaps != target.MipMaps)
		{
			return false;
		}
		if (source.Profile != target.Profile)
		{
			return false;
		}
		return true;
	}

	public static TextureVariantParameters? CombineParameters(IEngineTextureVariantDescriptor a, IEngineTextureVariantDescriptor b)
	{
		if (a.CorrespondingAssetType != b.CorrespondingAssetType)
		{
			return null;
		}
		if (a.RequireExactVariant || b.RequireExactVariant)
		{
			return null;
		}
		// Point filtering merges only with a descriptor whose filter mode is the enum's zero
		// value, and this is checked in both directions.
		if (a.FilterMode == TextureFilterMode.Point && b.FilterMode != 0)
		{
			return null;
		}
		if (b.FilterMode == TextureFilterMode.Point && a.FilterMode != 0)
		{
			return null;
		}
		if (a.MipMaps != b.MipMaps)
		{
			return null;
		}
		TextureCompression? textureCompression = CombineCompression(a.TextureCompression, b.TextureCompression);
		if (!textureCompression.HasValue)
		{
			return null;
		}
		if (a.Profile != b.Profile)
		{
			return null;
		}
		// The merge keeps the higher quality, the filter mode with the larger enum value and the
		// lower mip map bias.
		int compressionQuality = MathX.Max(a.CompressionQuality, b.CompressionQuality);
		TextureFilterMode filterMode = a.FilterMode;
		int anisoLevel = a.AnisotropicLevel;
		if (b.FilterMode > filterMode)
		{
			filterMode = b.FilterMode;
		}
		// The anisotropic level takes the maximum only when the merged mode is Anisotropic;
		// otherwise a's level passes through unchanged.
		if (filterMode == TextureFilterMode.Anisotropic)
		{
			anisoLevel = Math.Max(anisoLevel, b.AnisotropicLevel);
		}
		float mipmapBias = MathX.Min(a.MipMapBias, b.MipMapBias);
		return new TextureVariantParameters
		{
			filterMode = filterMode,
			aniso = anisoLevel,
			compression = textureCompression.Value,
			compressionQuality = compressionQuality,
			mipmapBias = mipmapBias
		};
	}

	/// <summary>
	/// Checks run in order: equal values, then the listed pairs, then Uncompressed, then NoChange.
	/// For example, BC3 with BC7 gives BC7, Uncompressed with NoChange gives Uncompressed, and BC3
	/// with BC5 gives null.
	/// </summary>
	public static TextureCompression? CombineCompression(TextureCompression a, TextureCompression b)
	{
		if (a == b)
		{
			return a;
		}
		if (CheckPairMatch(a, b, TextureCompression.BC3, TextureCompression.BC7) || CheckPairMatch(a, b, TextureCompression.BC5, TextureCompression.BC7))
		{
			return TextureCompression.BC7;
		}
		if (CheckPairMatch(a, b, TextureCompression.ASTC6x6, TextureCompression.ASTC4x4) || CheckPairMatch(a, b, TextureCompression.ASTC8x8, TextureCompression.ASTC4x4))
		{
			return TextureCompression.ASTC4x4;
		}
		if (CheckPairMatch(a, b, TextureCompression.ETC2_EAC, TextureCompression.ASTC10x10))
		{
			return TextureCompression.ASTC10x10;
		}
		if (a == TextureCompression.Uncompressed || b == TextureCompression.Uncompressed)
		{
			return TextureCompression.Uncompressed;
		}
		if (a == TextureCompression.NoChange || b == TextureCompression.NoChange)
		{
			return TextureCompression.NoChange;
		}
		return null;
	}

	/// <summary>
	/// True when a and b equal matchA and matchB in either order.
	/// </summary>
	private static bool CheckPairMatch(TextureCompression a, TextureCompression b, TextureCompression matchA, TextureCompression matchB)
	{
		if (a == matchA && b == matchB)
		{
			return true;
		}
		if (a == matchB && b == matchA)
		{
			return true;
		}
		return false;
	}
}
