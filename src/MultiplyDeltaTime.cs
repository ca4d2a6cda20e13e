/*
 * Scales each input by the group's current DeltaTime through Coder<T>.Scale, reading it anew on
 * every conversion.
 */
using Elements.Core;

namespace FenrefenEngine;

public class MultiplyDeltaTime<T> : ConversionInputNode<T, T> where T : struct
{
	public MultiplyDeltaTime(IInputNode<T> input)
		: base(input)
	{
	}

	protected override T Convert(T input, in InputEvaluationContext context)
	{
		return Coder<T>.Scale(input, context.group.DeltaTime);
	}
}
