/*
 * Exposes a five-argument asynchronous delegate as a node: Execute reads each input in order and
 * awaits the delegate with those values. T1 and T4 must be unmanaged and are read through value
 * inputs, while T0, T2 and T3 come through object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_000D<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T1 : unmanaged where T4 : unmanaged {

public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ValueInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ValueInput<T4> Arg4;

protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
{
    T0 arg0 = Arg0.Evaluate(context, default(T0));
    T1 arg1 = Arg1.Evaluate(context, default(T1));
    T2 arg2 = Arg2.Evaluate(context, default(T2));
    T3 arg3 = Arg3.Evaluate(context, default(T3));
    T4 arg4 = Arg4.Evaluate(context, default(T4));
    // Awaiting here means a faulted task rethrows out of Execute.
    await method(arg0, arg1, arg2, arg3, arg4);
}
}
