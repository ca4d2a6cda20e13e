/*
 * Three-axis counterpart of the smooth inputs: turning is a 3D value, and Align is added.
 */
namespace FenrefenEngine;

public class SmoothThreeAxisLocomotionInputs : UnilateralInputGroup
{
	public readonly Analog3DAction Move;

	public readonly Analog3DAction TurnDelta;

	public readonly DigitalAction Jump;

	public readonly DigitalAction Align;

	public override string Key => "SmoothThreeAxisLocomotion";

	public override string Name => "Smooth Three Axis Locomotion";

	public override string Description => null;
}
