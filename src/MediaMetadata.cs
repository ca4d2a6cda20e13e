using Elements.Assets;
using System;

namespace FenrefenEngine;

public interface IEngineAssetVariantDescriptor : IAssetVariantDescriptor
{
	Type CorrespondingAssetType { get; }

	bool RequireExactVariant { get; }
}

/// <summary>
/// The self-referencing constraint on D makes CanConvertTo and CombineWith take and return the
/// implementing descriptor type itself.
/// </summary>
public interface IEngineAssetVariantDescriptor<D> : IEngineAssetVariantDescriptor, IAssetVariantDescriptor, IEquatable<D> where D : IEngineAssetVariantDescriptor<D>
{
	/// <summary>
	/// Checks if the resulting asset from this descriptor can be converted into asset using the supplied descriptor
	/// </summary>
	bool CanConvertTo(D descriptor);

	/// <summary>
	/// Combines this variant with another that might be more persistent.
	/// </summary>
	D CombineWith(D descriptor);
}

/// <summary>
/// Other is the last member. A class inserted before it changes its number.
/// </summary>
public enum EngineAssetClass
{
	Texture2D,
	Cubemap,
	Texture3D,
	Video,
	Mesh,
	GaussianSplat,
	Audio,
	Shader,
	Animation,
	Font,
	Document,
	Other
}
