/*
 * Turns an asynchronous method with eight parameters into a node. Execute gets the delegate from
 * the DataModelAsyncMethodProxy base, reads the eight inputs from one context and then awaits the
 * delegate with them. A parameter with the unmanaged constraint gets a ValueInput and any other
 * gets an ObjectInput, so the slots run object, value, value, value, object, object, value, value.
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

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0031<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    protected  async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        // Execute reads all eight inputs, Arg0 through Arg7, before the delegate is called. Each
        // Evaluate gets the type's default as its second argument: null for reference types in the
        // object slots, zero for the unmanaged ones.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // Because the task is awaited, a faulted task rethrows out of Execute and the node's own
        // task does not finish until the method does.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
