namespace FenrefenEngine;

/// <summary>
/// A component providing a 3D (volume) texture.
/// </summary>
public interface ITexture3DProvider : ITextureProvider, IAssetProvider<ITexture>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
}
