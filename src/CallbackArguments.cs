/*
 * Two components each hold one argument, either a synced value or a world-element reference, and
 * pass it to a stored delegate when Call runs; CallAndDestroy calls once and then removes the
 * component.
 */
using System;

namespace FenrefenEngine;

[Category("Utility")]
public class CallbackValueArgument<A> : Component
{
    public readonly Sync<A> Value;

    public readonly SyncDelegate<Action<A>> Callback;

    [SyncMethod(typeof(Action), [])]
    public void Call()
    {
        // With no delegate assigned, the call does nothing.
        Callback.Target?.Invoke(Value.Value);
    }

    [SyncMethod(typeof(Action), [])]
    public void CallAndDestroy()
    {
        Call();
        Destroy();
    }
}

[Category("Utility")]
public class CallbackRefArgument<A> : Component
    where A : class, IWorldElement
{
    public readonly SyncRef<A> Reference;

    public readonly SyncDelegate<Action<A>> Callback;

    [SyncMethod(typeof(Action), [])]
    public void Call()
    {
        Callback.Target?.Invoke(Reference.Target);
    }

    [SyncMethod(typeof(Action), [])]
    public void CallAndDestroy()
    {
        Call();
        Destroy();
    }
}
