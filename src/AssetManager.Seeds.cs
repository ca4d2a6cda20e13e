using System.Collections.Concurrent;
using System.Collections.Generic;

namespace FenrefenEngine;

public partial class AssetManager
{
	private readonly ConcurrentDictionary<string, Elements.Assets.Texture2DVariantDescriptor> seededMobileVariants = new ConcurrentDictionary<string, Elements.Assets.Texture2DVariantDescriptor>();

	private readonly ConcurrentDictionary<string, List<Elements.Assets.GaussianSplatVariantDescriptor>> seededGaussianSplatVariants = new ConcurrentDictionary<string, List<Elements.Assets.GaussianSplatVariantDescriptor>>();

	/// <summary>
	/// Notes a texture variant this machine computed for the asset with the cloud signature while
	/// uploading it; the first one noted for a signature is kept.
	/// </summary>
	public void SeedMobileVariant(string signature, Elements.Assets.Texture2DVariantDescriptor variant)
	{
		seededMobileVariants.TryAdd(signature, variant);
	}

	/// <summary>
	/// Notes a Gaussian splat variant this machine computed for the asset with the cloud signature
	/// while uploading it.
	/// </summary>
	public void SeedGaussianSplatVariants(string signature, Elements.Assets.GaussianSplatVariantDescriptor variant)
	{
		List<Elements.Assets.GaussianSplatVariantDescriptor> variants = seededGaussianSplatVariants.GetOrAdd(signature, _ => new List<Elements.Assets.GaussianSplatVariantDescriptor>());
		lock (variants)
		{
			if (!variants.Contains(variant))
			{
				variants.Add(variant);
			}
		}
	}
}
