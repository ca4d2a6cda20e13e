/*
 * Wraps a seven-argument delegate that returns Task<TResult> as a graph node. Execute reads every
 * input from the context, awaits the delegate, and only then writes the returned value to the
 * Result output. The two classes differ only in how they hand back the result: the first sends an
 * unmanaged TResult through a ValueOutput, and the second sends any TResult through an
 * ObjectOutput. Arg1 and Arg4 are value inputs, matching the unmanaged constraints on T1 and T4,
 * and the other five slots are object inputs.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// This variant is for an unmanaged TResult; the object variant below takes the same delegate shape
/// for any result type.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_006D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
    where T1 : unmanaged
    where T4 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        // All seven arguments are evaluated before the call. If the task faults or is cancelled,
        // the await throws and the Write below is never reached.
        var result  = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    /// <summary>
    /// Result is readonly, so it can only be created here, with this node passed as its owner.
    /// </summary>
    public AsyncValueFunctionProxy_006D()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_006D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
    where T1 : unmanaged
    where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    /// <summary>
    /// TResult has no constraint in this class, so reference-type results go out through this
    /// ObjectOutput instead of a ValueOutput.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var result  = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    public AsyncObjectFunctionProxy_006D()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
