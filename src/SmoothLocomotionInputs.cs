/*
 * Smooth locomotion inputs with a single-axis turn.
 */
namespace FenrefenEngine;

public class SmoothLocomotionInputs : UnilateralInputGroup
{
	public readonly Analog3DAction Move;

	public readonly AnalogAction TurnDelta;

	public readonly DigitalAction Jump;

	public override string Key => "SmoothLocomotion";

	public override string Name => "Smooth Locomotion";

	public override string Description => null;
}
