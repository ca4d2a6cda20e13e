/*
 * Nodes that read eight arguments from their inputs and await an eight-argument asynchronous
 * delegate, which the DataModelAsyncMethodProxy base passes to Execute. The two classes differ
 * only in which slots are ValueInput. AsyncMethodProxy_00FA reads T0 and T2 that way,
 * AsyncMethodProxy_00FB reads only T2, and every other slot is an ObjectInput. Neither class has
 * an output, and Execute's task finishes when the delegate's task does.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// The unmanaged constraints on T0 and T2 match the two ValueInput fields; the other type
/// parameters have no constraint and are read through ObjectInput.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00FA<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        // All eight inputs are evaluated in order, Arg0 to Arg7, before the delegate runs, each
        // with default(Tn) as the value given to Evaluate, so the call gets values fixed at this
        // point.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // Because this is awaited, a fault from the delegate's task surfaces from Execute itself.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00FB<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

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
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
