/*
 * Metallic variant of the PBS material, adding metallic and smoothness values and a metallic map.
 */
namespace FenrefenEngine;

public interface IPBS_Metallic : IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    float Metallic { get; set; }

    float Smoothness { get; set; }

    IAssetProvider<ITexture2D> MetallicMap { get; set; }
}
