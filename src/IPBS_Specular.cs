/*
 * Specular variant of the PBS material, adding a specular color, a smoothness value and a specular
 * map.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IPBS_Specular : IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	colorX SpecularColor { get; set; }

	float Smoothness { get; set; }

	IAssetProvider<ITexture2D> SpecularMap { get; set; }
}
