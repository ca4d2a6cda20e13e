/*
 * Turns a delegate that takes eight arguments and returns a Task into a graph node. Each Execute
 * reads Arg0 through Arg7 from the context in that order, calls the delegate and awaits it. The
 * three classes differ only in the result: the method proxy has none, and the two function proxies
 * write the awaited value to Result, through a value output when TResult is unmanaged and an
 * object output otherwise. T3, T4 and T7 carry the unmanaged constraint and come through value
 * inputs; the rest come through object inputs.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Has no Result output, so the returned Task is awaited only for completion and brings no value
/// back into the graph.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0067<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T3 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// All eight inputs are read before the delegate is called, so anything the delegate changes
    /// cannot affect the arguments of this same call.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// The unmanaged constraint on TResult is what permits a ValueOutput here; the object variant below
/// drops it.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0067<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T3 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0067()
    {
        // Built once per instance, and being readonly it cannot be swapped later.
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        TResult value9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Reached only after the awaited Task completes with a value; if the delegate throws or
        // the Task faults, the exception leaves the await and Write is skipped.
        Result.Write(value9, context);
    }
}

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0067<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T3 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0067()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        TResult value9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // TResult is unconstrained here, so it may be a reference type and a null result is
        // written as is.
        Result.Write(value9, context);
    }
}
