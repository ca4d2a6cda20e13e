/*
 * Generic ProtoFlux nodes that call a six-argument delegate, which each Execute override receives
 * from its DataModelMethodProxy or DataModelAsyncMethodProxy base. Every Execute evaluates Arg0
 * through Arg5 in order against one context, calls the delegate with them, and the function
 * variants then write the return value to Result. Inputs and outputs are ValueInput or ValueOutput
 * exactly where the class constrains that type parameter to unmanaged, and ObjectInput or
 * ObjectOutput otherwise. The _0013 classes take object, object, value, value, object and value
 * arguments, while the _0014 classes take value, value, object, value, object and value. Async
 * variants write Result only after the awaited task completes.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function node whose result is a value; the TResult : unmanaged constraint is what
/// permits ValueOutput here, while SyncObjectFunctionProxy_0013 handles results without that
/// constraint.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0013<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    /// <summary>
    /// Arg0, Arg1 and Arg4 are ObjectInput because T0, T1 and T4 have no unmanaged constraint;
    /// Arg2, Arg3 and Arg5 map to the constrained T2, T3 and T5.
    /// </summary>
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    /// <summary>
    /// Readonly and assigned only in the constructor, so the output port stays the same for the
    /// node's lifetime.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    /// <summary>
    /// All six inputs are evaluated before the delegate runs, Arg0 first; if any evaluation throws,
    /// the delegate is never called and Result is not written.
    /// </summary>
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // Result is written only when the delegate returns normally; an exception from the
        // delegate skips the Write.
        TResult value7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value7, context);
    }

    /// <summary>
    /// The output is built with this so it is tied to this node instance; it must exist before
    /// Execute writes to it.
    /// </summary>
    public SyncValueFunctionProxy_0013()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same flow as SyncValueFunctionProxy_0013, but TResult is unconstrained, so the return value goes
/// through an ObjectOutput and may be a reference type.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0013<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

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
        TResult value7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value7, context);
    }

    public SyncObjectFunctionProxy_0013()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async node for delegates returning a plain Task; there is no Result, so the only observable
/// effects are the delegate's own.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0013<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    /// <summary>
    /// Inputs are read synchronously before the await, so the delegate receives values taken at the
    /// moment execution starts; a faulted task rethrows its exception from the await.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Async counterpart of SyncValueFunctionProxy_0013: the delegate returns Task&lt;TResult&gt; with
/// TResult unmanaged, written through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0013<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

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
        // Result is written after the await using the same context, so that context must still
        // accept writes when the task finishes; a faulted or cancelled task skips the Write.
        TResult value7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value7, context);
    }

    public AsyncValueFunctionProxy_0013()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Like AsyncValueFunctionProxy_0013 but with unconstrained TResult, so the awaited result is
/// written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0013<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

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
        // Await before Write, so downstream readers of Result see the value only after the task
        // finishes.
        TResult value7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value7, context);
    }

    public AsyncObjectFunctionProxy_0013()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Starts the _0014 layout: T0, T1, T3 and T5 are unmanaged value inputs, T2 and T4 object inputs;
/// being an Action wrapper it has no output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0014<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    /// <summary>
    /// Evaluation order and failure behaviour match the _0013 nodes: all six arguments first, then
    /// one delegate call.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Value-returning function node in the _0014 argument layout; TResult must be unmanaged for the
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0014<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // The delegate's return value goes straight to Result with no conversion; a throw from the
        // delegate leaves the Write undone.
        TResult value7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value7, context);
    }

    public SyncValueFunctionProxy_0014()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Object-returning function node in the _0014 layout; TResult is unconstrained, so ObjectOutput
/// carries it.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0014<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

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
        TResult value7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value7, context);
    }

    /// <summary>
    /// Creates the ObjectOutput bound to this node, needed before any Execute writes Result.
    /// </summary>
    public SyncObjectFunctionProxy_0014()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async Task-returning wrapper in the _0014 layout; completion of Execute follows completion of
/// the delegate's task.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0014<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // Awaiting keeps the node's Execute task pending until the delegate's work ends, and
        // surfaces its exceptions there.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Async value-returning wrapper in the _0014 layout; TResult must be unmanaged.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0014<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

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
        // The awaited result is written with the context captured before the await.
        TResult value7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value7, context);
    }

    public AsyncValueFunctionProxy_0014()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async object-returning wrapper in the _0014 layout, with TResult unconstrained.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0014<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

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
        // As in the other async function nodes, Result is set only after the task completes
        // successfully.
        TResult value7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value7, context);
    }

    /// <summary>
    /// Result is created here because the field is readonly and Execute depends on it being
    /// non-null.
    /// </summary>
    public AsyncObjectFunctionProxy_0014()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
