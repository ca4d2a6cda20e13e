/*
 * Component whose CanApplyMaterial flag says whether a material may be applied.
 */
namespace FenrefenEngine;

public interface IMaterialApplyPolicy : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool CanApplyMaterial { get; }

}
