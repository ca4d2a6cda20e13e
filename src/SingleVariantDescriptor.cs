using System;

namespace FenrefenEngine;

/// <summary>
/// The one form of an asset that is only ever used as its original file: every request of the
/// same asset type is served by the same loaded asset.
/// </summary>
public class SingleVariantDescriptor : OriginalVariantDescriptor<SingleVariantDescriptor>
{
	private readonly Type assetType;

	public override Type CorrespondingAssetType => assetType;

	public SingleVariantDescriptor(Type assetType)
	{
		this.assetType = assetType;
	}
}
