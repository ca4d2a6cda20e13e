namespace FenrefenEngine;

/// <summary>
/// A component providing a texture of any kind.
/// </summary>
public interface ITextureProvider : IAssetProvider<ITexture>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
}
