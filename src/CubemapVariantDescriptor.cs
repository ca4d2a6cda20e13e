/*
 * Describes one requested form of a cubemap. It combines the base variant's stored fields with
 * sampling settings (filter, anisotropy, mip bias), a color profile, and whether only an exact
 * match will do. CanConvertTo and CombineWith decide whether and how two requests can share one
 * variant. Equality, hashing and the operators compare every field, base fields included. The
 * added properties are marked JsonIgnore, so System.Text.Json leaves them out.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace FenrefenEngine;

/// <summary>
/// A form of a cubemap the engine asks for: the stored variant (size, compression, mip maps,
/// preprocessing) plus how the renderer samples it.
/// </summary>
public class CubemapVariantDescriptor : Elements.Assets.CubemapVariantDescriptor, IEngineAssetVariantDescriptor<CubemapVariantDescriptor>, IEquatable<CubemapVariantDescriptor>, IEngineTextureVariantDescriptor
{
	[JsonIgnore] public Type CorrespondingAssetType => typeof(Cubemap);

	[JsonIgnore] public TextureFilterMode FilterMode { get; private set; }

	[JsonIgnore] public int AnisotropicLevel { get; private set; }

	[JsonIgnore] public float MipMapBias { get; private set; }

	[JsonIgnore] public bool RequireExactVariant { get; private set; }

	[JsonIgnore] public ColorProfile Profile { get; private set; }

	/// <summary>
	/// The original file, loaded as it is; always exact.
	/// </summary>
	public CubemapVariantDescriptor(TextureFilterMode filterMode, int anisoLevel, float mipmapBias, ColorProfile profile, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess)
	{
		// No base constructor is called here, so the preprocess fields are assigned directly.
		SetSampling(filterMode, anisoLevel, mipmapBias);
		Profile = profile;
		ColorPreprocess = colorPreprocess;
		AlphaPreprocess = alphaPreprocess;
		RequireExactVariant = true;
	}

	/// <summary>
	/// A stored variant of the given face size; fixedSize asks for exactly this variant.
	/// </summary>
	public CubemapVariantDescriptor(TextureFilterMode filterMode, int anisoLevel, float mipmapBias, TextureCompression compression, int compressionQuality, int size, bool mipmaps, ColorProfile profile, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess, bool fixedSize = false)
		: base(compression, compressionQuality, size, mipmaps, colorPreprocess, alphaPreprocess)
	{
		SetSampling(filterMode, anisoLevel, mipmapBias);
		Profile = profile;
		RequireExactVariant = fixedSize;
	}

	private void SetSampling(TextureFilterMode filterMode, int anisoLevel, float mipmapBias)
	{
		FilterMode = filterMode;
		MipMapBias = mipmapBias;
		// The level only matters for anisotropic filtering, so descriptors differing in an unused
		// level stay equal.
		if (filterMode == TextureFilterMode.Anisotropic)
		{
			// For any other mode the level stays at its default of 0. Two non-anisotropic requests
			// with levels 8 and 16 therefore both keep 0.
			AnisotropicLevel = anisoLevel;
		}
	}

	public bool CanConvertTo(CubemapVariantDescriptor descriptor)
	{
		// Beyond the shared texture rules, the face size and both preprocess settings must match.
		// A 512 variant never serves a 256 request here.
		return TextureVariantDescriptorHelper.CanConvertTo(this, descriptor) && Size == descriptor.Size && ColorPreprocess == descriptor.ColorPreprocess && AlphaPreprocess == descriptor.AlphaPreprocess;
	}

	public CubemapVariantDescriptor CombineWith(CubemapVariantDescriptor descriptor)
	{
		// The operator compares by value, so any equal descriptor returns this same instance.
		if (this == descriptor)
		{
			return this;
		}
		TextureVariantDescriptorHelper.TextureVariantParameters? parameters = TextureVariantDescriptorHelper.CombineParameters(this, descriptor);
		// Null means the two cannot share a variant: either the helper found their parameters
		// incompatible or the profiles differ.
		if (!parameters.HasValue || Profile != descriptor.Profile)
		{
			return null;
		}
		// A zero size stands for the original, which serves any request.
		int size = Size == 0 || descriptor.Size == 0 ? 0 : MathX.Max(Size, descriptor.Size);
		TextureVariantDescriptorHelper.TextureVariantParameters p = parameters.Value;
		// Sizes 256 and 512 give 512, and 256 with 0 gives 0. Mip maps and preprocessing come from
		// this descriptor, and fixedSize is left false, so a combined descriptor never requires an
		// exact variant.
		return new CubemapVariantDescriptor(p.filterMode, p.aniso, p.mipmapBias, p.compression, p.compressionQuality, size, MipMaps, Profile, ColorPreprocess, AlphaPreprocess);
	}

	/// <summary>
	/// Compares the same fields that GetHashCode hashes, so equal descriptors always hash alike.
	/// </summary>
	public bool Equals(CubemapVariantDescriptor other) =>
		other is not null
		&& FilterMode == other.FilterMode
		&& AnisotropicLevel == other.AnisotropicLevel
		&& MipMapBias == other.MipMapBias
		&& RequireExactVariant == other.RequireExactVariant
		&& Profile == other.Profile
		&& Size == other.Size
		&& base.Equals(other);

	public override bool Equals(object obj) => Equals(obj as CubemapVariantDescriptor);

	/// <summary>
	/// Goes through EqualityComparer, so two nulls are equal, null against a descriptor is not, and
	/// this operator is never called again from inside.
	/// </summary>
	public static bool operator ==(CubemapVariantDescriptor left, CubemapVariantDescriptor right) => EqualityComparer<CubemapVariantDescriptor>.Default.Equals(left, right);

	public static bool operator !=(CubemapVariantDescriptor left, CubemapVariantDescriptor right) => !(left == right);

	public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), FilterMode, AnisotropicLevel, MipMapBias, RequireExactVariant, Profile, Size);

	public override string ToString() => $"Type: {CorrespondingAssetType.Name}, FilterMode: {FilterMode}, Aniso: {AnisotropicLevel}, MipMapBias: {MipMapBias}, Exact: {RequireExactVariant}, Profile: {Profile}, Size: {Size}," + base.ToString();

	/// <summary>
	/// Explicit implementations expose the base's members through the engine texture interface.
	/// </summary>
	int IEngineTextureVariantDescriptor.MipMapCount => MipMapCount;

	TextureCompression IEngineTextureVariantDescriptor.TextureCompression => TextureCompression;

	int IEngineTextureVariantDescriptor.CompressionQuality => CompressionQuality;

	bool IEngineTextureVariantDescriptor.MipMaps => MipMaps;
}
