using System;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Only T4 is unmanaged in this variant, so Arg4 is the only ValueInput.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_006F<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6>>
    where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    /// <summary>
    /// Inputs are evaluated in declaration order and then passed positionally, so reordering the
    /// fields would not change which argument each one feeds.
    /// </summary>
    protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        var a = Arg0.Evaluate(context);
        var b = Arg1.Evaluate(context);
        var c = Arg2.Evaluate(context);
        var d = Arg3.Evaluate(context);
        var e = Arg4.Evaluate(context);
        var f = Arg5.Evaluate(context);
        var g = Arg6.Evaluate(context);
        method(a, b, c, d, e, f, g);
    }
}

/// <summary>
/// TResult must be unmanaged for the ValueOutput; Arg4 remains the only value input.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_006F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
    where T4 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        var a = Arg0.Evaluate(context);
        var b = Arg1.Evaluate(context);
        var c = Arg2.Evaluate(context);
        var d = Arg3.Evaluate(context);
        var e = Arg4.Evaluate(context);
        var f = Arg5.Evaluate(context);
        var g = Arg6.Evaluate(context);
        // If the method throws, Result is not written.
        var result = method(a, b, c, d, e, f, g);
        Result.Write(result, context);
    }

    public SyncValueFunctionProxy_006F()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
