/*
 * Adds up the values of every node in Inputs, using Coder<T>.Add.
 */
using Elements.Core;
using System.Collections.Generic;

namespace FenrefenEngine;

public class SumInputs<T> : IInputNode<T> where T : struct
{
    public readonly List<IInputNode<T>> Inputs = new List<IInputNode<T>>();

    public T? Evaluate(in InputEvaluationContext context)
    {
        // Entries that yield null are skipped. The sum is null only for an empty list or when
        // every entry yields null. For example, 0.3, null, 0.2 gives 0.5.
        T? a = new T?();
        foreach (IInputNode<T> input in Inputs)
        {
            T? value = input.Evaluate(in context);
            if (value.HasValue)
            {
                if (!a.HasValue)
                    a = value;
                else
                    a = new T?(Coder<T>.Add(a.Value, value.Value));
            }
        }
        return a;
    }

    public void ResetNode()
    {
    }
}
