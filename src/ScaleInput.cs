/*
 * Multiplies a value by an amplitude taken from a second node, through Coder<T>.Scale. Both nodes
 * see the same context.
 */
using Elements.Core;

namespace FenrefenEngine;

public class ScaleInput<T> : IInputNode<T> where T : struct
{
    public IInputNode<T> Value;
    public IInputNode<float> Amplitude;

    public ScaleInput(IInputNode<T> value, IInputNode<float> amplitude)
    {
        Value = value;
        Amplitude = amplitude;
    }

    public T? Evaluate(in InputEvaluationContext context)
    {
        T? inputValue = Value?.Evaluate(in context);
        float? amplitude = Amplitude?.Evaluate(in context);
        // If either node is missing or returns null, the result is null rather than the unscaled
        // value.
        return inputValue.HasValue && amplitude.HasValue ? new T?(Coder<T>.Scale(inputValue.Value, amplitude.Value)) : new T?();
    }

    public void ResetNode()
    {
        Value?.ResetNode();
        Amplitude?.ResetNode();
    }
}
