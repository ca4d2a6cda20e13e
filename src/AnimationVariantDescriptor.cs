using System;

namespace FenrefenEngine;

/// <summary>
/// The one form of an animation asset: its original file.
/// </summary>
public class AnimationVariantDescriptor : OriginalVariantDescriptor<AnimationVariantDescriptor>
{
	public override Type CorrespondingAssetType => typeof(Animation);
}
