namespace FenrefenEngine;

/// <summary>
/// Locomotion inputs that hold whatever module is active: switching to the next or previous
/// locomotion module, and changing the user's own scale.
/// </summary>
public class GeneralLocomotionInputs : UnilateralInputGroup
{
	public readonly DigitalAction NextModule;

	public readonly DigitalAction PreviousModule;

	public readonly AnalogAction SelfScaleDelta;

	public override string Key => "GeneralLocomotion";

	public override string Name => "General Locomotion";

	public override string Description => null;
}
