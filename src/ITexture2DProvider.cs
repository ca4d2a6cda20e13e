namespace FenrefenEngine;

/// <summary>
/// A component providing a 2D texture.
/// </summary>
public interface ITexture2DProvider : IAssetProvider<ITexture2D>, ITextureProvider, IAssetProvider<ITexture>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
}
