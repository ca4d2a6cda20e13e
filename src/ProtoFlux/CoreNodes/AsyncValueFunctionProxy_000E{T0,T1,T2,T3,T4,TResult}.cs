/*
 * Wraps a five-argument asynchronous function with an unmanaged result as a node: Execute
 * evaluates Arg0 to Arg4 in order, awaits the function and writes its value to Result. Because
 * TResult is unmanaged it goes out through a value output, just as the unmanaged T0 and T4 come in
 * through value inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_000E<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where TResult : unmanaged {

public global::ProtoFlux.Core.ValueInput<T0> Arg0;
public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ValueInput<T4> Arg4;

public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
{
    T0 arg0 = Arg0.Evaluate(context, default(T0));
    T1 arg1 = Arg1.Evaluate(context, default(T1));
    T2 arg2 = Arg2.Evaluate(context, default(T2));
    T3 arg3 = Arg3.Evaluate(context, default(T3));
    T4 arg4 = Arg4.Evaluate(context, default(T4));
    TResult value = await method(arg0, arg1, arg2, arg3, arg4);
    // Skipped if the awaited task faults, since the exception leaves Execute first.
    Result.Write(value, context);
}

public AsyncValueFunctionProxy_000E()
{
    Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
}
}
