/*
 * Provides document assets, which have no variant options. The first call creates a default
 * descriptor.
 */
using System.Threading.Tasks;
using Elements.Assets;
using FenrefenEngine.Assets;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace FenrefenEngine;

/// <summary>
/// Component that allows loading documents.
/// </summary>
[Category("Assets")]
public class StaticDocument : StaticAssetProvider<Document, DummyMetadata, DocumentVariantDescriptor>
{
	/// <inheritdoc />
	public override EngineAssetClass AssetClass => EngineAssetClass.Document;

	/// <inheritdoc />
	protected override async ValueTask<DocumentVariantDescriptor> UpdateVariantDescriptor(DummyMetadata metadata,
		DocumentVariantDescriptor currentVariant)
	{
		if (currentVariant == null)
			return new DocumentVariantDescriptor();
		// Null tells the caller the current variant still applies.
		return null;
	}
}
