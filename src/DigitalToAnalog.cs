/*
 * Converts a boolean input into a float that moves gradually between MinOutput and MaxOutput,
 * keeping its progress in _lerp between evaluations and shaping it with Curve.
 */
using Elements.Core;

namespace FenrefenEngine;

public class DigitalToAnalog : ConversionInputNode<bool, float>
{
	public float ActivationTransitionTime = 4f;

	public float DeactivationTransitionTime = 4f;

	public float MinOutput;

	public float MaxOutput = 1f;

	public CurvePreset Curve = CurvePreset.Smooth;

	private float _lerp;

	public DigitalToAnalog(IInputNode<bool> input, float activationTime = 4f, float deactivationTime = 4f, CurvePreset curve = CurvePreset.Smooth)
		: base(input)
	{
		ActivationTransitionTime = activationTime;
		DeactivationTransitionTime = deactivationTime;
		Curve = curve;
	}

	protected override float Convert(bool input, in InputEvaluationContext context)
	{
		// The step is DeltaTime times the rate for the current state, so a larger transition value
		// is faster: DeltaTime 0.05 with 4 gives a step of 0.2.
		_lerp = MathX.Progress01(_lerp, context.group.DeltaTime * (input ? ActivationTransitionTime : DeactivationTransitionTime), input);
		return MathX.LerpUnclamped(MinOutput, MaxOutput, Curve.Remap(_lerp));
	}

	protected override void ResetConversion()
	{
		_lerp = 0f;
	}
}
