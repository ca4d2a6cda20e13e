/*
 * An input node that returns its source's value negated, using Coder<T>.Negate for the type.
 */
using Elements.Core;

namespace FenrefenEngine;

public class NegateAnalogInput<T> : ConversionInputNode<T, T> where T : struct
{
    public NegateAnalogInput(IInputNode<T> node) : base(node) { }
    protected override T Convert(T input, in InputEvaluationContext context) => Coder<T>.Negate(input);
}
