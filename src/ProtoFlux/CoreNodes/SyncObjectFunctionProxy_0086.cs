/*
 * Wraps an eight-parameter synchronous Func delegate as a node. Execute reads the inputs, calls
 * the delegate and writes its return value to an object output before returning. T0 and T3 through
 * T6 use ValueInput fields; T1, T2 and T7 use ObjectInput fields. TResult has no constraint, so
 * Result is an ObjectOutput.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0086<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{

    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        // Inputs are read left to right, Arg0 first, each passing default(T) as the second
        // Evaluate argument.
        TResult value = method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7)));
        // Written in the same call, immediately after the delegate returns. If the delegate
        // throws, this line is skipped and Result is not written.
        Result.Write(value, context);
    }

    public SyncObjectFunctionProxy_0086()
    {
        // Result is readonly, so it must be created here. It is constructed with this node as its
        // argument.
        Result = new ObjectOutput<TResult>(this);
    }
}
