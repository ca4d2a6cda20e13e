/*
 * Describes one requested form of a 2D texture and decides how two requests relate. CanConvertTo
 * tells whether this form can be made into another, and CombineWith merges two requests into one
 * that serves both, or returns null. Value equality with a matching hash lets equal requests be
 * found as one. Sampling settings, profile and readability are declared here; size, compression,
 * mip maps and preprocessing come from the base variant. The properties declared here have private
 * setters and are set only by the constructors.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace FenrefenEngine;

/// <summary>
/// A form of a 2D texture the engine asks for: the stored variant (size, compression, mip maps,
/// preprocessing) plus how the renderer samples it and whether the engine keeps its pixels.
/// </summary>
public class Texture2DVariantDescriptor : Elements.Assets.Texture2DVariantDescriptor, IEngineAssetVariantDescriptor<Texture2DVariantDescriptor>, IEquatable<Texture2DVariantDescriptor>, IEngineTextureVariantDescriptor
{
	[JsonIgnore] public Type CorrespondingAssetType => typeof(Texture2D);

	[JsonIgnore] public TextureFilterMode FilterMode { get; private set; }

	/// <summary>
	/// Stays 0 unless FilterMode is Anisotropic, because SetSampling stores the level only in that
	/// case.
	/// </summary>
	[JsonIgnore] public int AnisotropicLevel { get; private set; }

	[JsonIgnore] public TextureWrapMode WrapModeU { get; private set; }

	[JsonIgnore] public TextureWrapMode WrapModeV { get; private set; }

	[JsonIgnore] public float MipMapBias { get; private set; }

	[JsonIgnore] public bool RequireExactVariant { get; private set; }

	[JsonIgnore] public bool Readable { get; private set; }

	/// <summary>
	/// Built from the base Width and Height on every read; equality and hashing compare it as one
	/// value.
	/// </summary>
	[JsonIgnore] public int2 Resolution => new int2(Width, Height);

	[JsonIgnore] public ColorProfile Profile { get; private set; }

	/// <summary>
	/// The original file, loaded as it is; always exact.
	/// </summary>
	public Texture2DVariantDescriptor(TextureFilterMode filterMode, int anisoLevel, TextureWrapMode wrapModeU, TextureWrapMode wrapModeV, float mipmapBias, bool readable, ColorProfile profile, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess)
	{
		// The base's parameterless constructor runs for this overload, so only the preprocessing
		// is set on the base variant; compression, size and mip maps keep the base defaults.
		SetSampling(filterMode, anisoLevel, wrapModeU, wrapModeV, mipmapBias);
		Profile = profile;
		ColorPreprocess = colorPreprocess;
		AlphaPreprocess = alphaPreprocess;
		Readable = readable;
		RequireExactVariant = true;
	}

	public Texture2DVariantDescriptor(TextureFilterMode filterMode, int anisoLevel, TextureWrapMode wrapModeU, TextureWrapMode wrapModeV, float mipmapBias, TextureCompression compression, int compressionQuality, int width, int height, bool mipmaps, ColorProfile profile, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess, bool exact = false, bool readable = false)
		: base(compression, compressionQuality, width, height, mipmaps, colorPreprocess, alphaPreprocess)
	{
		SetSampling(filterMode, anisoLevel, wrapModeU, wrapModeV, mipmapBias);
		Profile = profile;
		// Both exact and readable default to false for this overload.
		RequireExactVariant = exact;
		Readable = readable;
	}

	private void SetSampling(TextureFilterMode filterMode, int anisoLevel, TextureWrapMode wrapModeU, TextureWrapMode wrapModeV, float mipmapBias)
	{
		FilterMode = filterMode;
		WrapModeU = wrapModeU;
		WrapModeV = wrapModeV;
		MipMapBias = mipmapBias;
		// The level only matters for anisotropic filtering, so descriptors differing in an unused
		// level stay equal.
		if (filterMode == TextureFilterMode.Anisotropic)
		{
			AnisotropicLevel = anisoLevel;
		}
	}

	public bool CanConvertTo(Texture2DVariantDescriptor descriptor)
	{
		// Conversion needs the shared texture checks in
		// TextureVariantDescriptorHelper.CanConvertTo plus the same resolution and the same color
		// and alpha preprocessing. For example, a 512x512 variant never converts to a 256x256 one
		// here, whatever the helper says.
		return TextureVariantDescriptorHelper.CanConvertTo(this, descriptor) && Resolution == descriptor.Resolution && ColorPreprocess == descriptor.ColorPreprocess && AlphaPreprocess == descriptor.AlphaPreprocess;
	}

	public Texture2DVariantDescriptor CombineWith(Texture2DVariantDescriptor descriptor)
	{
		// Equal descriptors combine to this same instance without asking the helper.
		if (this == descriptor)
		{
			return this;
		}
		TextureVariantDescriptorHelper.TextureVariantParameters? parameters = TextureVariantDescriptorHelper.CombineParameters(this, descriptor);
		// Wrap modes and color profile are never merged: any difference between them, or
		// parameters the helper cannot combine, yields null.
		if (!parameters.HasValue || WrapModeU != descriptor.WrapModeU || WrapModeV != descriptor.WrapModeV || Profile != descriptor.Profile)
		{
			return null;
		}
		int2? resolution = TextureVariantDescriptorHelper.CombineResolutions(Resolution, descriptor.Resolution);
		if (!resolution.HasValue)
		{
			return null;
		}
		TextureVariantDescriptorHelper.TextureVariantParameters p = parameters.Value;
		// The result is never exact and is readable when either input is; mip maps and both
		// preprocessing settings are taken from this descriptor.
		return new Texture2DVariantDescriptor(p.filterMode, p.aniso, WrapModeU, WrapModeV, p.mipmapBias, p.compression, p.compressionQuality, resolution.Value.x, resolution.Value.y, MipMaps, Profile, ColorPreprocess, AlphaPreprocess, exact: false, Readable || descriptor.Readable);
	}

	/// <summary>
	/// Compares every property declared here, then the base fields through base.Equals.
	/// </summary>
	public bool Equals(Texture2DVariantDescriptor other) =>
		other is not null
		&& FilterMode == other.FilterMode
		&& AnisotropicLevel == other.AnisotropicLevel
		&& WrapModeU == other.WrapModeU
		&& WrapModeV == other.WrapModeV
		&& MipMapBias == other.MipMapBias
		&& Readable == other.Readable
		&& RequireExactVariant == other.RequireExactVariant
		&& Profile == other.Profile
		&& Resolution == other.Resolution
		&& base.Equals(other);

	public override bool Equals(object obj) => Equals(obj as Texture2DVariantDescriptor);

	/// <summary>
	/// EqualityComparer.Default handles null on either side (both null gives true, one null gives
	/// false) before it calls Equals, so this never recurses through the operator; Equals itself
	/// uses is not null for the same reason.
	/// </summary>
	public static bool operator ==(Texture2DVariantDescriptor left, Texture2DVariantDescriptor right) => EqualityComparer<Texture2DVariantDescriptor>.Default.Equals(left, right);

	public static bool operator !=(Texture2DVariantDescriptor left, Texture2DVariantDescriptor right) => !(left == right);

	/// <summary>
	/// HashCode.Combine takes at most eight values, so the last four properties are folded into one
	/// nested hash. It uses the same properties as Equals, so equal descriptors hash alike.
	/// </summary>
	public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), FilterMode, AnisotropicLevel, WrapModeU, WrapModeV, MipMapBias, HashCode.Combine(Readable, RequireExactVariant, Profile, Resolution));

	public override string ToString() => $"Type: {CorrespondingAssetType.Name}, FilterMode: {FilterMode}, Aniso: {AnisotropicLevel}, WrapU: {WrapModeU}, WrapV: {WrapModeV}, MipMapBias: {MipMapBias}, Readable: {Readable}, Exact: {RequireExactVariant}, Profile: {Profile}, Size: {Width}x{Height}," + base.ToString();

	/// <summary>
	/// These explicit members forward to the base variant's properties of the same names.
	/// </summary>
	int IEngineTextureVariantDescriptor.MipMapCount => MipMapCount;

	TextureCompression IEngineTextureVariantDescriptor.TextureCompression => TextureCompression;

	int IEngineTextureVariantDescriptor.CompressionQuality => CompressionQuality;

	bool IEngineTextureVariantDescriptor.MipMaps => MipMaps;
}
