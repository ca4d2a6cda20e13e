/*
 * Wraps a 3D analog input node and passes each value through MathX.ElementWiseDeadzone with the
 * adjustable Deadzone.
 */
using Elements.Core;

namespace FenrefenEngine;

public class Analog3DDeadzone : ConversionInputNode<float3, float3>
{
	/// <summary>
	/// Read on every conversion, so changes apply immediately.
	/// </summary>
	public float Deadzone { get; set; }

	public Analog3DDeadzone(IInputNode<float3> node, float deadzone = 0.1f)
		: base(node)
	{
		Deadzone = deadzone;
	}

	protected override float3 Convert(float3 input, in InputEvaluationContext context)
	{
		return MathX.ElementWiseDeadzone(input, Deadzone);
	}
}
