/*
 * Turns an eight-argument asynchronous function delegate from the base class into a node that
 * returns its result through an object output. Execute reads the inputs in order, awaits the
 * delegate's Task<TResult>, and then writes the value to Result in the same context. Arguments 0,
 * 4, 5 and 6 are unmanaged value inputs, and the others are object inputs.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.CodeFlow;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_008E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        // Result is written only after the awaited task completes. If the delegate throws or its
        // task faults, the await rethrows and the write is skipped.
        TResult value9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value9, context);
    }

    public AsyncObjectFunctionProxy_008E()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
