/*
 * Component exposing CanSave, a flag for whether the item may be saved.
 */
namespace FenrefenEngine;

public interface IItemPermissions : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool CanSave { get; }

}
