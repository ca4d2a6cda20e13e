/*
 * Marks static assets as animations for the engine's asset class. Its variant step ignores the
 * metadata: it makes a new default descriptor only when the current one is null, and returns null
 * otherwise.
 */
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using ProtoFlux.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets" })]
public class StaticAnimationProvider : StaticAssetProvider<Animation, DummyMetadata, AnimationVariantDescriptor>
{
	public override EngineAssetClass AssetClass => EngineAssetClass.Animation;

	protected override async ValueTask<AnimationVariantDescriptor> UpdateVariantDescriptor(DummyMetadata metadata, AnimationVariantDescriptor currentVariant)
	{
		if (currentVariant == null)
		{
			return new AnimationVariantDescriptor();
		}
		return null;
	}
}
