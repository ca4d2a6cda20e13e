/*
 * Synchronous method and value-function nodes in which only Arg4 is a value input, since T4 is the
 * one parameter constrained to unmanaged types. The other six slots are object inputs. Execute
 * evaluates Arg0 through Arg6 from the context in order and calls the delegate directly. The
 * function variant then writes its unmanaged return value to a ValueOutput.
 */
using System;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// This class wraps an Action and declares no output, so nothing is written after the call.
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

    protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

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
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        // If the delegate throws, the Write on the next line is never reached.
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    /// <summary>
    /// Result is readonly, so the constructor is the only place it can be created; this node is
    /// passed in as its owner.
    /// </summary>
    public SyncValueFunctionProxy_006F()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
