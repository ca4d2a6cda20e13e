/*
 * Legacy radio button with its group, an index and a settable selected flag.
 */
namespace FenrefenEngine;

public interface IRadio : ILegacyUIElement, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	IRadioGroup Group { get; }

	int Index { get; }

	bool IsSelected { get; set; }
}
