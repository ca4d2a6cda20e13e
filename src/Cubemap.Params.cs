using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class Cubemap
{
	/// <summary>
	/// Without an asset manager nothing is loaded: the size, mip maps, format and profile are
	/// taken from the variant as they are.
	/// </summary>
	protected override void SetParamsFromVariant(CubemapVariantDescriptor variant)
	{
		Size = new int2(variant.Size, variant.Size);
		MipMapCount = variant.MipMapCount;
		Format = variant.TextureCompression.ToFormat(CubemapMetadata, IsThreeChannelSupported, ColorProfile.sRGB);
		Profile = variant.Profile;
	}
}
