/*
 * Node classes that call a delegate taking eight arguments. Each Execute first reads Arg0 through
 * Arg7 from the given context, in that order. It then calls the delegate passed in, and in the
 * function variants writes the return value to Result in the same context. Parameters constrained
 * to unmanaged are read through a ValueInput and the others through an ObjectInput: T6 always is,
 * and the _0041 classes also take T0 that way. Async classes await the delegate's Task before
 * writing, Sync ones call it directly, and Value/Object pairs differ only in the output kind
 * chosen for TResult.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

#region Async Method Proxy 8 args

/// <summary>
/// Async proxy for a delegate with no result: the node's Execute finishes only when the delegate's
/// Task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0040<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    /// <summary>
    /// T6 has no unmanaged constraint, so it cannot use ValueInput and is read through an
    /// ObjectInput instead.
    /// </summary>
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// All eight inputs are evaluated before the delegate runs, so each argument reflects the
    /// context at call time, not at any later point while the Task is pending.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // If the returned Task faults, the exception is rethrown here and propagates out of
        // Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

#endregion
#region Async Function Proxy 8 args

/// <summary>
/// Function variant whose TResult is unmanaged, so its result goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0040<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// Readonly, so it can only be set in the constructor.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    public AsyncValueFunctionProxy_0040()
    {
        // Created in the constructor rather than a field initializer because it needs this as its
        // owner, which an initializer cannot reference.
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // The await must finish before the write, so Result is filled in only when the Task
        // completes successfully; a faulted Task throws here and Result is left as it was.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

#endregion
#region Async Function Proxy 8 args

/// <summary>
/// Same as AsyncValueFunctionProxy_0040 except TResult has no unmanaged constraint, so the result
/// goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0040<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// Owned by this node, as with the value variant; only the output type differs.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;
    public AsyncObjectFunctionProxy_0040()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // Written only after the awaited Task returns a value; a fault skips the write.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

#endregion
#region Method Proxy 7 args + target

/// <summary>
/// Synchronous variant in which T0, like T6, is unconstrained and read as an object, so only T1 to
/// T5 and T7 must be unmanaged.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0041<T0, T1, T2, T3, T4, T5, T6, T7>
    : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T7 : unmanaged
{
    /// <summary>
    /// An ObjectInput because T0 carries no unmanaged constraint in this class.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// Runs the delegate inline; nothing is awaited, so the call is complete when Execute returns.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // The return of an Action is nothing, so there is no output to write; an exception from
        // the delegate leaves Execute immediately.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

#endregion
#region Function Proxy 7 args + target

/// <summary>
/// Synchronous function with an unmanaged TResult, written to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0041<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// Set once in the constructor with this node as owner.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    public SyncValueFunctionProxy_0041()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // If the delegate throws, the write below is skipped and Result keeps its previous value.
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

#endregion
#region Function Proxy 7 args + target

/// <summary>
/// Same as SyncValueFunctionProxy_0041 except TResult is unconstrained and goes to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0041<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// Created in the constructor because it is readonly and needs this as its owner.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;
    public SyncObjectFunctionProxy_0041()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Written in the same context the inputs were read from.
        Result.Write(result, context);
    }
}

#endregion
#region Async Method Proxy 7 args

/// <summary>
/// Async counterpart of SyncMethodProxy_0041, with T0 and T6 read as objects.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0041<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// Arguments are captured before the first await, so later input changes do not reach this
    /// call.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

#endregion
#region Async Function Proxy 7 args + target

/// <summary>
/// Async function with T0 and T6 as objects and an unmanaged TResult sent to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0041<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;
    public AsyncValueFunctionProxy_0041()
    {
        // Assigned in the constructor because the readonly field needs this as its owner.
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // Awaited before the write, so a faulted Task throws here and Result is not updated.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

#endregion
#region Async Function Proxy 7 args + target

/// <summary>
/// Async function with T0, T6 and TResult all unconstrained; the result goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0041<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;
    public AsyncObjectFunctionProxy_0041()
    {
        // Same construction pattern as the value variant, with an ObjectOutput in its place.
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // The write below happens only once this Task completes successfully.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

#endregion
