/*
 * Declares a component that a given user can focus and defocus.
 */
namespace FenrefenEngine;

public interface IFocusable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void Focus(User user);

	void Defocus(User user);
}
