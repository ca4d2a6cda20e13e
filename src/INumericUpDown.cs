/*
 * Legacy numeric control with a value, an integer value, decimal points, a minimum, a maximum and
 * an increment step, and with Increment and Decrement to step it.
 */
namespace FenrefenEngine;

public interface INumericUpDown : ILegacyUIElement, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	float Value { get; set; }

	int IntegerValue { get; set; }

	int DecimalPoints { get; set; }

	float MinValue { get; set; }

	float MaxValue { get; set; }

	float IncrementValue { get; set; }

	void Increment();

	void Decrement();
}
