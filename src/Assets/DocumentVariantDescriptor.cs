/*
 * Describes the single form a document asset takes: any two descriptors are equal, each can
 * convert to any other, combining returns this one, and it always reports itself valid, original,
 * non-composite and at version 0.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;

#nullable enable
namespace FenrefenEngine.Assets;

/// <summary>
/// Variant descriptor for document assets, which are only used in their original form.
/// </summary>
public class DocumentVariantDescriptor : IEngineAssetVariantDescriptor<DocumentVariantDescriptor>, IEngineAssetVariantDescriptor, IAssetVariantDescriptor, IEquatable<DocumentVariantDescriptor>
{
	public bool RequireExactVariant => false;

	public Type CorrespondingAssetType => typeof(Document);

	public bool OriginalAsset => true;

	public bool IsValid => true;

	public string? ValidationError => null;

	public string? VariantIdentifier => null;

	public bool IsComposite => false;

	public int VariantVersion => 0;

	public bool CanConvertTo(DocumentVariantDescriptor descriptor)
	{
		return true;
	}

	public DocumentVariantDescriptor CombineWith(DocumentVariantDescriptor descriptor)
	{
		return this;
	}

	public void EnsureCurrentVersion()
	{
	}

	public bool Equals(DocumentVariantDescriptor? other)
	{
		return true;
	}

	public void GenerateLoadChain(List<string> chain)
	{
		// One null entry is added to the load chain, which matches the null VariantIdentifier.
		chain.Add(null);
	}

	public List<IAssetVariantDescriptor> GenerateCloudChainNonGeneric()
	{
		// Documents have no cloud chain, so this call always throws.
		throw new NotSupportedException();
	}
}
