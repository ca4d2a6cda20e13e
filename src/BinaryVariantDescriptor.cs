using System;

namespace FenrefenEngine;

/// <summary>
/// The one form of a binary asset: its original file.
/// </summary>
public class BinaryVariantDescriptor : OriginalVariantDescriptor<BinaryVariantDescriptor>
{
	public override Type CorrespondingAssetType => typeof(Binary);
}
