/*
 * Defines ProtoFlux nodes that call a supplied eight-argument delegate with values read from the
 * node's inputs. Execute receives the delegate and the execution context from the proxy base
 * class. It evaluates Arg0 through Arg7 in order and then calls the delegate. The function
 * variants write the return value to Result in that same context, and the async variants await the
 * returned task before doing so. Arguments 0, 6 and 7 are unmanaged value inputs and 1 to 5 are
 * object inputs, so a delegate's parameter types must fit that layout to be wrapped here.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps a delegate with no return value, so the node has no output port and running it has no
/// effect besides what the delegate itself does.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy<T0,T1,T2,T3,T4,T5,T6,T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
    /// <summary>
    /// T0, T6 and T7 carry the unmanaged constraint, which is why these three use ValueInput while
    /// the unconstrained T1 to T5 use ObjectInput.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// All eight inputs are read before the delegate is called, so the delegate gets values from
    /// one pass over the inputs in argument order.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        // Each Evaluate call passes default as its second argument; for Arg0 that is default(T0),
        // for example 0 when T0 is int.
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        T7 arg7 = Arg7.Evaluate(context, default);
        // Nothing here catches exceptions, so anything the delegate throws leaves Execute
        // unchanged.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Value-returning variant, where the extra unmanaged constraint on TResult lets the result go
/// through a ValueOutput; SyncObjectFunctionProxy has no such constraint on its result type.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Created once in the constructor with this node passed as its owner, and never reassigned
    /// because the field is readonly.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    public SyncValueFunctionProxy()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        T7 arg7 = Arg7.Evaluate(context, default);
        // The result is held in a local and written only after the delegate returns; if the
        // delegate throws, the write below is skipped.
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The write uses the same context the inputs were evaluated in.
        Result.Write(result, context);
    }
}

/// <summary>
/// Same flow as SyncValueFunctionProxy, but TResult has no constraint, so the result goes through
/// an ObjectOutput and may be a reference type or null.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        T7 arg7 = Arg7.Evaluate(context, default);
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

/// <summary>
/// Awaits the task returned by the delegate, so the task from Execute completes only when the
/// delegated work does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// An async method runs synchronously up to its first await, so all eight inputs are read in
    /// the calling context before any asynchronous work starts.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        T7 arg7 = Arg7.Evaluate(context, default);
        // A faulted or cancelled task rethrows when awaited, so the task from Execute ends the
        // same way.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Joins the async flow with a value result: the delegate returns Task&lt;TResult&gt;, and TResult
/// must be unmanaged to fit a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        T7 arg7 = Arg7.Evaluate(context, default);
        // The await unwraps Task<TResult> to TResult, and the write below still uses the context
        // passed in, even though it runs after the await resumes.
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

/// <summary>
/// Object-result counterpart of AsyncValueFunctionProxy, with no constraint on TResult, so the
/// awaited result goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        T7 arg7 = Arg7.Evaluate(context, default);
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}
