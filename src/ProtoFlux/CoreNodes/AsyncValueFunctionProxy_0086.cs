/*
 * Wraps an eight-parameter asynchronous delegate returning Task<TResult> as a node. Execute
 * evaluates the inputs, awaits the call and writes the result to a value output. Because TResult
 * is unmanaged, Result is a ValueOutput. T0 and T3 through T6 use ValueInput fields, while T1, T2
 * and T7 use ObjectInput fields.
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
public class AsyncValueFunctionProxy_0086<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{

    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        // Inputs are read left to right, Arg0 first, before the delegate is invoked. Each read
        // passes default(T) as its second argument.
        TResult value = await method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7)));
        // Runs only after the task completes. A faulted task throws at the await, so Result is not
        // written.
        Result.Write(value, context);
    }

    public AsyncValueFunctionProxy_0086()
    {
        // Result is readonly and can only be set in the constructor. It is constructed with this
        // node as its argument.
        Result = new ValueOutput<TResult>(this);
    }
}
