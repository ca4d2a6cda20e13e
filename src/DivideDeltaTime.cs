/*
 * Scales each input through Coder<T>.Scale by 1/DeltaTime; a DeltaTime of 0.02 gives factor 50.
 */
using Elements.Core;

namespace FenrefenEngine;

public class DivideDeltaTime<T> : ConversionInputNode<T, T> where T : struct
{
	public DivideDeltaTime(IInputNode<T> input)
		: base(input)
	{
	}

	protected override T Convert(T input, in InputEvaluationContext context)
	{
		return Coder<T>.Scale(input, 1f / context.group.DeltaTime);
	}
}
