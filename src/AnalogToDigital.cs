namespace FenrefenEngine;

/// <summary>
/// Turns an analog value into a press with hysteresis: on at or above the activation threshold,
/// off again only below the deactivation threshold.
/// </summary>
public class AnalogToDigital : ConversionInputNode<float, bool>
{
	public float ActivationThreshold { get; set; }

	public float DeactivationThreshold { get; set; }

	private bool _active;

	public AnalogToDigital(IInputNode<float> source, float activationThreshold = 0.5f, float? deactivationThreshold = null)
		: base(source)
	{
		ActivationThreshold = activationThreshold;
		DeactivationThreshold = deactivationThreshold ?? activationThreshold;
	}

	protected override bool Convert(float input, in InputEvaluationContext context)
	{
		_active = _active ? input >= DeactivationThreshold : input >= ActivationThreshold;
		return _active;
	}

	protected override void ResetConversion()
	{
		_active = false;
	}
}
