/*
 * Material provider that reports whether it is set up for skybox use and can set itself up for it.
 */
namespace FenrefenEngine;

public interface ISkyboxMaterial : IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    bool IsSetupForSkybox { get; }

    void SetupForSkybox();
}
