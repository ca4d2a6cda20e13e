/*
 * Wraps a scalar analog input node and passes each value through MathX.Deadzone with the
 * adjustable Deadzone.
 */
using Elements.Core;

namespace FenrefenEngine;

public class AnalogDeadzone : ConversionInputNode<float, float>
{
	public float Deadzone { get; set; } = 0.1f;


	public AnalogDeadzone(IInputNode<float> node)
		: base(node)
	{
	}

	protected override float Convert(float input, in InputEvaluationContext context)
	{
		return MathX.Deadzone(input, Deadzone);
	}
}
