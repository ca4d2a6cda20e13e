/*
 * Legacy UI component with a settable enabled state, style and override color; it is the base for
 * the slider, radio and numeric controls.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface ILegacyUIElement : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool IsEnabled { get; set; }

	LegacyUIStyle Style { get; set; }

	colorX OverrideColor { get; set; }

}
