/*
 * Linearly maps the source value from an input range onto an output range. Both ranges default to
 * zero through Coder<T>.Identity.
 */
using Elements.Core;

namespace FenrefenEngine;

public class RemapInput<T> : IInputNode<T> where T : struct
{
    public IInputNode<T> Value { get; set; }

    public T InputMin { get; set; }

    public T InputMax { get; set; }

    public T OutputMin { get; set; }

    public T OutputMax { get; set; }

    public RemapInput()
    {
        InputMin = new T();
        InputMax = Coder<T>.Identity;
        OutputMin = new T();
        OutputMax = Coder<T>.Identity;
    }

    public T? Evaluate(in InputEvaluationContext context)
    {
        T? inputValue = Value?.Evaluate(in context);
        // A null source value stays null. For floats with input range 0..1 and output range 2..4,
        // the value 0.25 gives InverseLerp 0.25, and the Lerp then yields 2.5.
        return !inputValue.HasValue ? new T?() : Coder<T>.Lerp(OutputMin, OutputMax, Coder<T>.InverseLerp(InputMin, InputMax, inputValue.Value));
    }

    public void ResetNode() => Value?.ResetNode();
}
