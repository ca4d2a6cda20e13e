/*
 * Exposes a synchronous function with eight parameters and an unmanaged return type as a node.
 * Execute evaluates the eight inputs, calls the delegate from the DataModelMethodProxy base and
 * writes the returned value to a ValueOutput, which the unmanaged constraint on TResult allows.
 * The input slots run value, object, value, value, object, object, value, value.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using SkyFrost.Base;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFluxBindings = FenrefenEngine.ProtoFlux.CoreNodes;

#pragma warning disable 1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0032<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T0 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// TResult is constrained to unmanaged, which lets the result use a ValueOutput.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        // Every input is evaluated before the function runs. The unmanaged slots default to zero
        // and the object slots default to null for a reference type.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // The write happens only if the function returns normally. If it throws, the exception
        // leaves Execute and Result is not written.
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(val, context);
    }
    /// <summary>
    /// Result is readonly, so the constructor must create it, and it is built with this node as its
    /// argument.
    /// </summary>
    public SyncValueFunctionProxy_0032()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
