/*
 * Wraps a six-argument delegate as a graph node: each class exposes one input per parameter, reads
 * all six values from the context, invokes the delegate and, for functions, writes the return
 * value to Result. Parameters that must be unmanaged (T0, T3, T4, T5) use ValueInput, while T1 and
 * T2 have no constraint and use ObjectInput. Function results go to a ValueOutput when TResult is
 * unmanaged and to an ObjectOutput otherwise. The sync classes derive from DataModelMethodProxy,
 * and the async ones derive from DataModelAsyncMethodProxy, take a Task-returning delegate and
 * await it before any write.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function node whose result is unmanaged, so it is exposed through a ValueOutput
/// rather than an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0006<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    /// <summary>
    /// Readonly and assigned only in the constructor, so the output stays bound to this node
    /// instance for its lifetime.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        // All six inputs are evaluated in order from Arg0 to Arg5 before the call, so an exception
        // from any Evaluate leaves the delegate uncalled and Result unwritten. Example: with T0 =
        // int and T3 to T5 = float, Arg0 and Arg3 to Arg5 produce plain values while Arg1 and Arg2
        // go through ObjectInput.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // The delegate runs synchronously here, and its return value goes straight to Result; if
        // it throws, the exception propagates out of Execute and no write happens.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }

    public SyncValueFunctionProxy_0006()
    {
        // Passing this ties the output to its owning node; because Result is readonly, this
        // constructor is the only place it can be set.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same flow as the value variant, but TResult has no unmanaged constraint, so managed results go
/// through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0006<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }

    public SyncObjectFunctionProxy_0006()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Awaits a plain Task and exposes no output, so the node's only effect is whatever the delegate
/// does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0006<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        // In an async method these evaluations run synchronously before the first await, so the
        // inputs are read as soon as Execute is entered, not after any delay.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // A faulted or cancelled task rethrows its exception here, which ends Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Async counterpart of the value function proxy; the unmanaged result is written only after the
/// returned Task&lt;TResult&gt; completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0006<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // The write comes after the await, so if the task faults the exception leaves Execute and
        // Result is not written for this call.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }

    public AsyncValueFunctionProxy_0006()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Like the async value function proxy, but TResult is unconstrained and is written to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0006<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }

    public AsyncObjectFunctionProxy_0006()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
