/*
 * Picks one of two nodes by comparing the evaluating group's side with the primary hand reported
 * by the input interface.
 */
using Renderite.Shared;
using System.Collections.Generic;

namespace FenrefenEngine;

public class PrimarySecondarySelector<T> : IInputNode<T> where T : struct
{
    public IInputNode<T> Primary { get; set; }

    public IInputNode<T> Secondary { get; set; }

    public PrimarySecondarySelector(IInputNode<T> primary, IInputNode<T> secondary)
    {
        Primary = primary;
        Secondary = secondary;
    }

    public T? Evaluate(in InputEvaluationContext context)
    {
        Chirality primaryHand = context.group.InputInterface.PrimaryHand;
        Chirality? side = context.group.Side;
        Chirality primarySide = primaryHand;
        // A group on the primary hand reads Primary, and a group on the other hand reads
        // Secondary. For example, with primary Right, a Left group evaluates Secondary. A group
        // with no side gets null.
        if (side.GetValueOrDefault() == primarySide & side.HasValue)
            return Primary?.Evaluate(in context);
        side = context.group.Side;
        Chirality secondarySide = primaryHand.GetOther();
        return side.GetValueOrDefault() == secondarySide & side.HasValue ? Secondary?.Evaluate(in context) : new T?();
    }

    public void ResetNode()
    {
        Primary?.ResetNode();
        Secondary?.ResetNode();
    }
}
