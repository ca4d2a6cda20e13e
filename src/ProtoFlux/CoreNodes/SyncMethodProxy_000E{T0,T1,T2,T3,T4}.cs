/*
 * Exposes a five-argument synchronous action as a node: Execute evaluates Arg0 to Arg4 in order,
 * then calls the action with them and returns nothing. T0 and T4 must be unmanaged and use value
 * inputs, while T1 to T3 use object inputs.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_000E<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T4 : unmanaged {

public global::ProtoFlux.Core.ValueInput<T0> Arg0;
public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ValueInput<T4> Arg4;

protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
{
    T0 arg0 = Arg0.Evaluate(context, default(T0));
    T1 arg1 = Arg1.Evaluate(context, default(T1));
    T2 arg2 = Arg2.Evaluate(context, default(T2));
    T3 arg3 = Arg3.Evaluate(context, default(T3));
    T4 arg4 = Arg4.Evaluate(context, default(T4));
    // Any exception the action throws propagates out of Execute.
    method(arg0, arg1, arg2, arg3, arg4);
}
}
