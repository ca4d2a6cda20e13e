/*
 * Describes one form of a gaussian splat asset by its optional position, rotation, scale, color,
 * spherical harmonics and buffer formats, all of which default to null. The engine asset layer
 * sees it as belonging to GaussianSplat and does not require an exact variant. Conversion and
 * combining are both reduced to equality with the base descriptor's formats. Two descriptors
 * therefore combine only when they are identical. Equals, the operators and GetHashCode all go
 * through the base, so equal descriptors always hash alike.
 */
using Elements.Assets;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace FenrefenEngine;

/// <summary>
/// A form of a gaussian splat asset: the original cloud, or the encodings of its attributes.
/// </summary>
public class GaussianSplatVariantDescriptor : Elements.Assets.GaussianSplatVariantDescriptor, IEngineAssetVariantDescriptor<GaussianSplatVariantDescriptor>, IEquatable<GaussianSplatVariantDescriptor>
{
	[JsonIgnore] public Type CorrespondingAssetType => typeof(GaussianSplat);

	[JsonIgnore] public bool RequireExactVariant => false;

	public GaussianSplatVariantDescriptor(GaussianVectorFormat? EncodedPositionFormat = null, GaussianRotationFormat? RotationFormat = null, GaussianVectorFormat? EncodedScaleFormat = null, GaussianColorFormat? EncodedColorFormat = null, GaussianSHFormat? EncodedSphericalHarmonicsFormat = null, GaussianSplatDataType? BufferDataType = null)
		: base(EncodedPositionFormat, RotationFormat, EncodedScaleFormat, EncodedColorFormat, EncodedSphericalHarmonicsFormat, BufferDataType)
	{
	}

	/// <summary>
	/// Splat data is uploaded in one encoding; another encoding is loaded anew.
	/// </summary>
	public bool CanConvertTo(GaussianSplatVariantDescriptor descriptor) => Equals(descriptor);

	/// <summary>
	/// Returns this when both describe the same formats and null otherwise, so null means the two
	/// variants cannot be merged into one.
	/// </summary>
	public GaussianSplatVariantDescriptor CombineWith(GaussianSplatVariantDescriptor descriptor) => Equals(descriptor) ? this : null;

	public bool Equals(GaussianSplatVariantDescriptor other) => base.Equals(other);

	/// <summary>
	/// A non-descriptor object becomes null through the as cast and is then compared as null.
	/// </summary>
	public override bool Equals(object obj) => Equals(obj as GaussianSplatVariantDescriptor);

	/// <summary>
	/// EqualityComparer.Default handles nulls first: two nulls are equal and one null is unequal,
	/// so Equals is only called with a non-null left side.
	/// </summary>
	public static bool operator ==(GaussianSplatVariantDescriptor left, GaussianSplatVariantDescriptor right) => EqualityComparer<GaussianSplatVariantDescriptor>.Default.Equals(left, right);

	public static bool operator !=(GaussianSplatVariantDescriptor left, GaussianSplatVariantDescriptor right) => !(left == right);

	public override int GetHashCode() => base.GetHashCode();
}
