/*
 * Supplies the fixed answers every original-file descriptor gives: no exact variant is required,
 * the version is zero, it is never composite, and equality depends on the asset type alone.
 * Subclasses may add an identifier or a validation error. A null identifier marks the original
 * asset, and both the load chain and ToString reflect that.
 */
using Elements.Assets;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Base of the descriptors of assets loaded only from their original file. Descriptors of one
/// asset type are equal unless a subclass tells them apart.
/// </summary>
public abstract class OriginalVariantDescriptor<D> : IEngineAssetVariantDescriptor<D>, IEquatable<D> where D : OriginalVariantDescriptor<D>
{
	public abstract Type CorrespondingAssetType { get; }

	public bool RequireExactVariant => false;

	public int VariantVersion => 0;

	public bool IsValid => ValidationError == null;

	public virtual string ValidationError => null;

	public virtual string VariantIdentifier => null;

	public bool OriginalAsset => VariantIdentifier == null;

	public bool IsComposite => false;

	public bool CanConvertTo(D descriptor) => Equals(descriptor);

	/// <summary>
	/// Returns this descriptor when the two are equal, else null; the cast holds because D is
	/// constrained to the subclass itself.
	/// </summary>
	public D CombineWith(D descriptor) => Equals(descriptor) ? (D)this : null;

	public virtual bool Equals(D other) => other is not null && CorrespondingAssetType == other.CorrespondingAssetType;

	public override bool Equals(object obj) => Equals(obj as D);

	public override int GetHashCode() => CorrespondingAssetType.GetHashCode();

	public void EnsureCurrentVersion()
	{
	}

	public void GenerateLoadChain(List<string> chain)
	{
		// Adds the identifier even when it is null, so an original asset contributes a null entry
		// to the chain.
		chain.Add(VariantIdentifier);
	}

	public List<IAssetVariantDescriptor> GenerateCloudChainNonGeneric() => new List<IAssetVariantDescriptor> { this };

	public override string ToString() => $"{GetType().Name} of {CorrespondingAssetType.Name}" + (VariantIdentifier == null ? "" : ": " + VariantIdentifier);
}
