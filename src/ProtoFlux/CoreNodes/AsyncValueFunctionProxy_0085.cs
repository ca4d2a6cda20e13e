/*
 * Wraps an eight-parameter asynchronous delegate returning Task<TResult> as a node. Execute
 * evaluates the inputs, awaits the call and writes the result to a value output. TResult is
 * constrained to unmanaged, which is why Result is a ValueOutput. T1 and T3 through T6 use
 * ValueInput fields; T0, T2 and T7 use ObjectInput fields.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0085<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{

    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        // Arguments are evaluated left to right, Arg0 first, each with default(T) as the second
        // Evaluate argument. All eight are read before the delegate starts.
        TResult value = await method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7)));
        // Reached only after the awaited task completes. If the delegate or its task throws, the
        // exception leaves Execute here and Result keeps whatever it held.
        Result.Write(value, context);
    }

    public AsyncValueFunctionProxy_0085()
    {
        // Result is readonly, so the constructor is the only place it can be assigned. It is
        // constructed with this node as its argument.
        Result = new ValueOutput<TResult>(this);
    }
}
