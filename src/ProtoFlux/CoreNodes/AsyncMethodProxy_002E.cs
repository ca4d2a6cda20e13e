/*
 * Exposes an eight-argument, Task-returning delegate as a node: Execute evaluates each input
 * against the given context, passes the values to the delegate in parameter order and awaits its
 * task. Parameters constrained to unmanaged (T0, T4, T6, T7) are read through ValueInput fields,
 * the others through ObjectInput fields.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_002E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ValueInput<T7> Arg7;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // Awaiting makes Execute finish only when the delegate's task does, and a faulted task
        // rethrows here.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
