/*
 * Worker hooks for before and after the input update; IComponent is not among its bases.
 */
namespace FenrefenEngine;

public interface IInputUpdateReceiver : IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void BeforeInputUpdate();

	void AfterInputUpdate();
}
