/*
 * Declares the common material settings: tint color, main and normal textures with their scale and
 * offset, and normal strength.
 */
using Elements.Core;
using Elements.Quantity;

namespace FenrefenEngine;

public interface ICommonMaterial : IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	colorX Color
	{
		get;
		set;
	}

	float2 TextureScale
	{
		get;
		set;
	}

	float2 TextureOffset
	{
		get;
		set;
	}

	float NormalScale
	{
		get;
		set;
	}

	float2 NormalTextureScale
	{
		get;
		set;
	}

	float2 NormalTextureOffset
	{
		get;
		set;
	}

	/// <summary>
	/// Textures are set as asset providers of ITexture2D, not as textures directly.
	/// </summary>
	IAssetProvider<ITexture2D> MainTexture
	{
		get;
		set;
	}

	IAssetProvider<ITexture2D> NormalMap
	{
		get;
		set;
	}
}
