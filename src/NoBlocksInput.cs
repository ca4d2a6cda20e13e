/*
 * Wraps a source node and evaluates it with the context returned by NoBlocks(). It yields null
 * when no source is set, and forwards resets to the source.
 */
namespace FenrefenEngine;

public class NoBlocksInput<T> : IInputNode<T> where T : struct
{
    public IInputNode<T> Source;

    public NoBlocksInput(IInputNode<T> source) => Source = source;

    public T? Evaluate(in InputEvaluationContext context)
    {
        if (Source == null) return null;
        InputEvaluationContext context1 = context.NoBlocks();
        return Source.Evaluate(in context1);
    }

    public void ResetNode() => Source?.ResetNode();
}
