/*
 * Reads an input value on every evaluation from the active setting component of type S, through
 * ValueGetter. The node keeps no state, so ResetNode does nothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

public class SettingSource<T, S> : IInputNode<T> where T : struct where S : SettingComponent<S>, new()
{
    public Func<S, T> ValueGetter;

    public T Default { get; set; }

    public SettingSource(Func<S, T> getter, T defaultValue)
    {
        ValueGetter = getter;
        Default = defaultValue;
    }

    public T? Evaluate(in InputEvaluationContext context)
    {
        S activeSetting = Settings.GetActiveSetting<S>();
        // Without an active setting the node yields Default, so its result is never null.
        return activeSetting == null ? new T?(Default) : new T?(ValueGetter(activeSetting));
    }

    public void ResetNode()
    {
    }
}
