/*
 * Wraps a five-argument synchronous function as a node: Execute evaluates Arg0 to Arg4 in order,
 * calls the function and writes its return value to Result. T1 and T4 are unmanaged value inputs,
 * and TResult has no constraint, so it leaves through an object output.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_000D<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T4 : unmanaged {

public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ValueInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ValueInput<T4> Arg4;

public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
{
    T0 arg0 = Arg0.Evaluate(context, default(T0));
    T1 arg1 = Arg1.Evaluate(context, default(T1));
    T2 arg2 = Arg2.Evaluate(context, default(T2));
    T3 arg3 = Arg3.Evaluate(context, default(T3));
    T4 arg4 = Arg4.Evaluate(context, default(T4));
    TResult value = method(arg0, arg1, arg2, arg3, arg4);
    // Not reached if the function throws, so this call writes Result only after a successful
    // return.
    Result.Write(value, context);
}

public SyncObjectFunctionProxy_000D()
{
    // Result is readonly, so its output is bound to this node here.
    Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
}
}
