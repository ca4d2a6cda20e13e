/*
 * Declares a legacy UI checkbox whose checked state can be read and written.
 */
namespace FenrefenEngine;

public interface ICheckbox : ILegacyUIElement, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool IsChecked
	{
		get;
		set;
	}
}
