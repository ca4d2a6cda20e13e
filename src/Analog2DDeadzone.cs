/*
 * Wraps a 2D analog input node and passes each value through MathX.ElementWiseDeadzone with the
 * adjustable Deadzone.
 */
using Elements.Core;

namespace FenrefenEngine;

public class Analog2DDeadzone : ConversionInputNode<float2, float2>
{
	/// <summary>
	/// Read on every conversion, so changes apply immediately.
	/// </summary>
	public float Deadzone { get; set; }

	public Analog2DDeadzone(IInputNode<float2> node, float deadzone = 0.1f)
		: base(node)
	{
		Deadzone = deadzone;
	}

	protected override float2 Convert(float2 input, in InputEvaluationContext context)
	{
		return MathX.ElementWiseDeadzone(input, Deadzone);
	}
}
