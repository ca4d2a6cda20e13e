using Elements.Assets;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace FenrefenEngine;

/// <summary>
/// How a font's glyph atlas is made: glyph size, signed distance range, padding and mip maps.
/// A loaded font serves only requests with the same atlas settings.
/// </summary>
public class FontVariantDescriptor : Elements.Assets.FontVariantDescriptor, IEngineAssetVariantDescriptor<FontVariantDescriptor>, IEquatable<FontVariantDescriptor>
{
	[JsonIgnore] public Type CorrespondingAssetType => typeof(Font);

	[JsonIgnore] public bool RequireExactVariant => true;

	public FontVariantDescriptor(int glyphEmSize, int pixelRange, int padding, bool mipMaps, Filtering mipMapFiltering, float lodBias)
		: base(glyphEmSize, pixelRange, padding, mipMaps, mipMapFiltering, lodBias)
	{
	}

	/// <summary>
	/// The atlas is remade in place for other settings, so any request can be served by reloading.
	/// </summary>
	public bool CanConvertTo(FontVariantDescriptor descriptor) => true;

	public FontVariantDescriptor CombineWith(FontVariantDescriptor descriptor) => Equals(descriptor) ? this : null;

	public bool Equals(FontVariantDescriptor other) => base.Equals(other);

	public override bool Equals(object obj) => Equals(obj as FontVariantDescriptor);

	public static bool operator ==(FontVariantDescriptor left, FontVariantDescriptor right) => EqualityComparer<FontVariantDescriptor>.Default.Equals(left, right);

	public static bool operator !=(FontVariantDescriptor left, FontVariantDescriptor right) => !(left == right);

	public override int GetHashCode() => base.GetHashCode();
}
