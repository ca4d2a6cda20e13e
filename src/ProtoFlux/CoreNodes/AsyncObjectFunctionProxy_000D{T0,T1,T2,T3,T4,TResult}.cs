/*
 * Wraps a five-argument asynchronous function as a node: Execute evaluates Arg0 to Arg4 in order,
 * awaits the function and writes what it returns to Result. T1 and T4 are unmanaged value inputs,
 * and the unconstrained TResult leaves through an object output.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_000D<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged {

public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ValueInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ValueInput<T4> Arg4;

public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
{
    T0 arg0 = Arg0.Evaluate(context, default(T0));
    T1 arg1 = Arg1.Evaluate(context, default(T1));
    T2 arg2 = Arg2.Evaluate(context, default(T2));
    T3 arg3 = Arg3.Evaluate(context, default(T3));
    T4 arg4 = Arg4.Evaluate(context, default(T4));
    TResult value = await method(arg0, arg1, arg2, arg3, arg4);
    // Runs only once the task completes, so a faulted task rethrows at the await and this call
    // never writes Result.
    Result.Write(value, context);
}

public AsyncObjectFunctionProxy_000D()
{
    // Result is readonly, so the output tied to this node is made here.
    Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
}
}
