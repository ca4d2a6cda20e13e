/*
 * Component that offers a material provider, with a flag for whether it is a valid source.
 */
namespace FenrefenEngine;

public interface IMaterialSource : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    bool IsValidMaterialSource { get; }

    IAssetProvider<Material> Material { get; }
}
