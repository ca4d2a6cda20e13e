/*
 * Wraps a five-argument synchronous function with an unmanaged result as a node: Execute evaluates
 * Arg0 to Arg4 in order, calls the function and writes its value to Result. The unmanaged T1, T4
 * and TResult pass through value inputs and a value output, while T0, T2 and T3 use object inputs.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_000D<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T4 : unmanaged where TResult : unmanaged {

public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ValueInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ValueInput<T4> Arg4;

public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
{
    T0 arg0 = Arg0.Evaluate(context, default(T0));
    T1 arg1 = Arg1.Evaluate(context, default(T1));
    T2 arg2 = Arg2.Evaluate(context, default(T2));
    T3 arg3 = Arg3.Evaluate(context, default(T3));
    T4 arg4 = Arg4.Evaluate(context, default(T4));
    TResult value = method(arg0, arg1, arg2, arg3, arg4);
    Result.Write(value, context);
}

public SyncValueFunctionProxy_000D()
{
    // Result is readonly, so its output, tied to this node, is built here.
    Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
}
}
