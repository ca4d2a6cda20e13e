/*
 * Renderable component that reports whether it should be enabled and holds a settable local
 * unblock flag.
 */
namespace FenrefenEngine;

public interface IRenderable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool ShouldBeEnabled { get; }

	bool RenderingLocallyUnblocked { get; set; }
}
