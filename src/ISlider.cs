/*
 * Legacy slider with a value, a normalized value, a minimum, a maximum, an increment and an
 * integer-only flag, all settable.
 */
namespace FenrefenEngine;

public interface ISlider : ILegacyUIElement, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	float Value { get; set; }

	float NormalizedValue { get; set; }

	float Min { get; set; }

	float Max { get; set; }

	float Increment { get; set; }

	bool IntegerOnly { get; set; }
}
