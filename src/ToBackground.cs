/*
 * Awaiter that moves the awaiting code onto the WorkProcessor queue for the chosen work type.
 * Because IsCompleted is false, every await goes through OnCompleted.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

public readonly struct ToBackground : INotifyCompletion
{
    public readonly WorkType WorkType;

    public bool IsCompleted => false;

    public ToBackground GetAwaiter() => this;

    public ToBackground(WorkType workType)
    {
        WorkType = workType;
    }

    public void OnCompleted(Action continuation)
    {
        WorkProcessor.Instance.Enqueue(continuation, WorkType);
    }

    public void GetResult()
    {
    }
}
