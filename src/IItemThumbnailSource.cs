/*
 * Component that reports whether a thumbnail exists and produces one asynchronously as a bitmap,
 * given a maxSize.
 */
using System.Threading.Tasks;
using Elements.Assets;

namespace FenrefenEngine;

public interface IItemThumbnailSource : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool HasThumbnail { get; }

	Task<Bitmap2D> GetThumbnail(int maxSize);
}
