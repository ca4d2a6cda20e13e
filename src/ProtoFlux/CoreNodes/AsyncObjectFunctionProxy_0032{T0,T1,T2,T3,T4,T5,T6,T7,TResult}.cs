/*
 * Exposes an asynchronous function with eight parameters that returns Task<TResult> as a node.
 * Execute reads the inputs, awaits the delegate from the DataModelAsyncMethodProxy base and writes
 * the value to an ObjectOutput, because TResult is unconstrained. Here T0 is unmanaged and T1 is
 * not, which gives the slot order value, object, value, value, object, object, value, value.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using SkyFrost.Base;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFluxBindings = FenrefenEngine.ProtoFlux.CoreNodes;

#pragma warning disable 1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0032<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// Result is readonly, so only the constructor assigns it. Execute writes to it after each
    /// completed call.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;
    protected  async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        // The inputs are evaluated one after another before the call. Each is given its type's
        // default, zero for unmanaged types and null for reference types.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // The write waits for the awaited value. A faulted task throws out of Execute here and
        // skips the write.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(val, context);
    }
    /// <summary>
    /// Result is created here because a readonly field can only be set during construction, and it
    /// is given this node as its argument.
    /// </summary>
    public AsyncObjectFunctionProxy_0032()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
