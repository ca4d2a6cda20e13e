/*
 * Raises the magnitude of a value to a power that comes from a second input node. Both nodes are
 * evaluated with the same context, and both are reset together.
 */
using Elements.Core;

namespace FenrefenEngine;

public class PowerInput<T> : IInputNode<T> where T : struct
{
    public IInputNode<T> Value;
    public IInputNode<float> Power;

    public PowerInput(IInputNode<T> value, IInputNode<float> power)
    {
        Value = value;
        Power = power;
    }

    public T? Evaluate(in InputEvaluationContext context)
    {
        T? inputValue = Value?.Evaluate(in context);
        float? power = Power?.Evaluate(in context);
        // Yields null if either node is missing or returns null. Otherwise Coder<T>.PowMagnitude
        // combines the two results.
        return inputValue.HasValue && power.HasValue ? new T?(Coder<T>.PowMagnitude(inputValue.Value, power.Value)) : new T?();
    }

    public void ResetNode()
    {
        Value?.ResetNode();
        Power?.ResetNode();
    }
}
