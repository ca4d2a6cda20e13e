/*
 * Declares a component gizmo that is set up for a target worker and can be switched active.
 */
using Elements.Quantity;

namespace FenrefenEngine;

public interface IComponentGizmo : IGizmo, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void Setup(Worker targetWorker);

	bool IsActive
	{
		get;
		set;
	}
}
