/*
 * Legacy radio group whose selection can be set either by radio or by index, with an option count.
 */
namespace FenrefenEngine;

public interface IRadioGroup : ILegacyUIElement, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	IRadio Selected { get; set; }

	int SelectedIndex { get; set; }

	int OptionCount { get; }
}
