/*
 * Describes one form of a 3D texture. Sampling settings (filter, anisotropy, U/V/W wrap, mip
 * bias), readability, exactness and color profile are kept here. Compression, size, mipmaps and
 * color/alpha preprocessing come from the base descriptor. CombineWith merges two descriptors into
 * one that can serve both, or yields null when they conflict. Equality, hashing and ToString cover
 * the local settings first and then defer to the base, and the explicit interface members
 * re-expose base values.
 */
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace FenrefenEngine;

public partial class Texture3DVariantDescriptor : Elements.Assets.Texture3DVariantDescriptor, IEngineAssetVariantDescriptor<Texture3DVariantDescriptor>, IEquatable<Texture3DVariantDescriptor>, IEngineTextureVariantDescriptor
{
    /// <summary>
    /// Always Texture3D, so the type comparison in Equals holds for any two instances.
    /// </summary>
    [JsonIgnore] public Type CorrespondingAssetType => typeof(Texture3D);

    [JsonIgnore] public TextureFilterMode FilterMode { get; private set; }

    /// <summary>
    /// Stays 0 unless FilterMode was Anisotropic when the descriptor was constructed.
    /// </summary>
    [JsonIgnore] public int AnisotropicLevel { get; private set; }

    [JsonIgnore] public TextureWrapMode WrapModeU { get; private set; }

    [JsonIgnore] public TextureWrapMode WrapModeV { get; private set; }

    [JsonIgnore] public TextureWrapMode WrapModeW { get; private set; }

    [JsonIgnore] public float MipMapBias { get; private set; }

    /// <summary>
    /// The first constructor sets this to true; descriptors built by CombineWith always get false.
    /// </summary>
    [JsonIgnore] public bool RequireExactVariant { get; private set; }

    [JsonIgnore] public bool Readable { get; private set; }

    /// <summary>
    /// Rebuilt from the base Width, Height and Depth on every read, and merged by CombineWith.
    /// </summary>
    [JsonIgnore] public int3 Resolution => new int3(this.Width, this.Height, this.Depth);

    [JsonIgnore] public ColorProfile Profile { get; private set; }

    /// <summary>
    /// Leaves size, compression and mipmaps to the base's parameterless constructor, sets only the
    /// preprocessing values itself, and demands an exact variant match.
    /// </summary>
    public Texture3DVariantDescriptor(
        TextureFilterMode filterMode,
        int anisoLevel,
        TextureWrapMode wrapModeU,
        TextureWrapMode wrapModeV,
        TextureWrapMode wrapModeW,
        float mipmapBias,
        bool readable,
        ColorProfile profile,
        ColorPreprocess colorPreprocess,
        AlphaPreprocess alphaPreprocess)
    {
        this.FilterMode = filterMode;
        this.WrapModeU = wrapModeU;
        this.WrapModeV = wrapModeV;
        this.WrapModeW = wrapModeW;
        this.MipMapBias = mipmapBias;
        this.Profile = profile;
        this.ColorPreprocess = colorPreprocess;
        this.AlphaPreprocess = alphaPreprocess;
        // Anisotropy is kept only for the Anisotropic filter, so the same non-anisotropic mode
        // with level 8 or with level 2 stores 0 in both cases and compares equal.
        if (this.FilterMode == TextureFilterMode.Anisotropic)
            this.AnisotropicLevel = anisoLevel;

        this.Readable = readable;
        this.RequireExactVariant = true;
    }

    /// <summary>
    /// Size, compression, mipmap and preprocessing values go to the base and the rest is stored
    /// here; exact and readable default to false.
    /// </summary>
    public Texture3DVariantDescriptor(
        TextureFilterMode filterMode,
        int anisoLevel,
        TextureWrapMode wrapModeU,
        TextureWrapMode wrapModeV,
        TextureWrapMode wrapModeW,
        float mipmapBias,
        TextureCompression compression,
        int compressionQuality,
        int width,
        int height,
        int depth,
        bool mipmaps,
        ColorProfile profile,
        ColorPreprocess colorPreprocess,
        AlphaPreprocess alphaPreprocess,
        bool exact = false,
        bool readable = false)
        : base(compression, compressionQuality, width, height, depth, mipmaps, colorPreprocess, alphaPreprocess, 0)
    {
        this.FilterMode = filterMode;
        this.WrapModeU = wrapModeU;
        this.WrapModeV = wrapModeV;
        this.WrapModeW = wrapModeW;
        this.MipMapBias = mipmapBias;
        if (this.FilterMode == TextureFilterMode.Anisotropic)
            this.AnisotropicLevel = anisoLevel;

        this.RequireExactVariant = exact;
        this.Readable = readable;
        this.Profile = profile;
    }

    /// <summary>
    /// Returns a descriptor that can serve both inputs, or null when they cannot be merged. Filter,
    /// anisotropy, mip bias and compression come from the helper's combined parameters, and the
    /// size comes from the helper's combined resolution. Wrap modes and profile must match exactly.
    /// Mipmaps and preprocessing are taken from this instance only.
    /// </summary>
    public Texture3DVariantDescriptor CombineWith(Texture3DVariantDescriptor descriptor)
    {
        // Equal descriptors need no merging, so this same instance is returned.
        if (this == descriptor)
            return this;

        var parameters = TextureVariantDescriptorHelper.CombineParameters(this, descriptor);
        if (!parameters.HasValue)
            return null;

        if (this.WrapModeU != descriptor.WrapModeU || this.WrapModeV != descriptor.WrapModeV || this.WrapModeW != descriptor.WrapModeW)
            return null;

        if (this.Profile != descriptor.Profile)
            return null;

        int3? resolution = TextureVariantDescriptorHelper.CombineResolutions(this.Resolution, descriptor.Resolution);
        if (!resolution.HasValue)
            return null;

        // The result is readable if either input is, and it is built with exact set to false.
        bool readable = this.Readable || descriptor.Readable;
        return new Texture3DVariantDescriptor(parameters.Value.filterMode, parameters.Value.aniso, this.WrapModeU, this.WrapModeV, this.WrapModeW,
            parameters.Value.mipmapBias, parameters.Value.compression, parameters.Value.compressionQuality, resolution.Value.x, resolution.Value.y, resolution.Value.z,
            this.MipMaps, this.Profile, this.ColorPreprocess, this.AlphaPreprocess, false, readable);
    }

    /// <summary>
    /// Compares every local setting and then the base fields; GetHashCode mixes the same settings,
    /// so equal descriptors hash alike.
    /// </summary>
    public bool Equals(Texture3DVariantDescriptor other) =>
        this.CorrespondingAssetType == other.CorrespondingAssetType
        && this.FilterMode == other.FilterMode
        && this.AnisotropicLevel == other.AnisotropicLevel
        && this.WrapModeU == other.WrapModeU
        && this.WrapModeV == other.WrapModeV
        && this.WrapModeW == other.WrapModeW
        && this.MipMapBias == other.MipMapBias
        && this.Readable == other.Readable
        && this.RequireExactVariant == other.RequireExactVariant
        && this.Profile == other.Profile
        && base.Equals(other);

    /// <summary>
    /// Anything that is not a Texture3DVariantDescriptor becomes null through the cast and so
    /// compares unequal.
    /// </summary>
    public override bool Equals(object obj) => this == obj as Texture3DVariantDescriptor;

    /// <summary>
    /// EqualityComparer handles nulls first: two nulls are equal and a single null is unequal.
    /// Otherwise Equals(Texture3DVariantDescriptor) decides.
    /// </summary>
    public static bool operator ==(Texture3DVariantDescriptor left, Texture3DVariantDescriptor right) =>
        EqualityComparer<Texture3DVariantDescriptor>.Default.Equals(left, right);

    public static bool operator !=(Texture3DVariantDescriptor left, Texture3DVariantDescriptor right) => !(left == right);

    public override string ToString() =>
        $"Type: {this.CorrespondingAssetType.Name}, " +
        $"FilterMode: {this.FilterMode}, " +
        $"Aniso: {this.AnisotropicLevel}, " +
        $"WrapU: {this.WrapModeU}, " +
        $"WrapV: {this.WrapModeV}, " +
        $"WrapW: {this.WrapModeW}, " +
        $"MipMapBias: {this.MipMapBias}, " +
        $"Readable: {this.Readable}, " +
        $"Exact: {this.RequireExactVariant}, " +
        $"Profile: {this.Profile}," +
        base.ToString();

    /// <summary>
    /// Starts from the base hash. For each field, in the order Equals checks them, it multiplies
    /// the running value by the same constant and adds the field's hash, so swapping two fields'
    /// values changes the result.
    /// </summary>
    public override int GetHashCode() =>
        ((((((((base.GetHashCode() * -1521134295 +
        this.FilterMode.GetHashCode()) * -1521134295 +
        this.AnisotropicLevel.GetHashCode()) * -1521134295 +
        this.WrapModeU.GetHashCode()) * -1521134295 +
        this.WrapModeV.GetHashCode()) * -1521134295 +
        this.WrapModeW.GetHashCode()) * -1521134295 +
        this.MipMapBias.GetHashCode()) * -1521134295 +
        this.Readable.GetHashCode()) * -1521134295 +
        this.RequireExactVariant.GetHashCode()) * -1521134295 +
        this.Profile.GetHashCode();

    /// <summary>
    /// These explicit members forward the interface's texture queries to the values held by the
    /// base descriptor.
    /// </summary>
    int IEngineTextureVariantDescriptor.MipMapCount => this.MipMapCount;

    TextureCompression IEngineTextureVariantDescriptor.TextureCompression => this.TextureCompression;

    int IEngineTextureVariantDescriptor.CompressionQuality => this.CompressionQuality;

    bool IEngineTextureVariantDescriptor.MipMaps => this.MipMaps;
}
