/*
 * Exposes seven-argument asynchronous delegates as graph nodes. Arg0 and Arg4 are value inputs,
 * matching the unmanaged constraints on T0 and T4, and the other slots are object inputs. Each
 * Execute evaluates the inputs in index order against the context and then awaits the delegate.
 * AsyncMethodProxy_006E awaits a plain Task and writes nothing afterwards. The two function
 * variants await Task<TResult> and then write its value, to a ValueOutput when TResult is
 * unmanaged and to an ObjectOutput otherwise.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// This class declares no output field, so the awaited Task yields nothing beyond its completion.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_006E<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task>>
    where T0 : unmanaged
    where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        // Because the task is awaited, a fault or cancellation in the delegate comes out of
        // Execute as an exception rather than being dropped.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// Apart from its value-input slots, T0 and T4 here against T1 and T4 in
/// AsyncValueFunctionProxy_006D, this matches that class.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_006E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
    where T0 : unmanaged
    where T4 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var result  = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // This line runs only after the task completes successfully; a faulted or cancelled task
        // skips this write.
        Result.Write(result, context);
    }

    public AsyncValueFunctionProxy_006E()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// TResult has no constraint here, so results of any type, including reference types, go out
/// through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_006E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
    where T0 : unmanaged
    where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var result  = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    /// <summary>
    /// Result is readonly and must be created in the constructor, with this node as its owner.
    /// </summary>
    public AsyncObjectFunctionProxy_006E()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
