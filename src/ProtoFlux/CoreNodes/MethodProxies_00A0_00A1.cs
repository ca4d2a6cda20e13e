/*
 * ProtoFlux node classes that let a graph call a delegate taking eight arguments, in synchronous
 * and asynchronous forms, with or without a result output. Each Execute override gets the delegate
 * as a parameter, evaluates the eight inputs in order against the same context, calls the delegate
 * with them, and, for function proxies, writes the returned value to Result. The 00A0 group reads
 * Arg0 as a value input with T0 constrained to unmanaged, while the 00A1 group reads it as an
 * object input with T0 unconstrained. In every class Arg5 and Arg7 are object inputs and the rest
 * are value inputs. Whether Result is a ValueOutput or an ObjectOutput follows whether TResult is
 * constrained to unmanaged.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
/// <summary>
/// Awaits a Task-returning delegate and produces no output value; the unmanaged constraints line up
/// one for one with the ValueInput fields below, while T5 and T7 stay unconstrained for their
/// ObjectInput fields.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00A0<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
{
    /// <summary>
    /// The input kind of each argument is tied to its type parameter's constraint, so changing a
    /// field between ValueInput and ObjectInput also means adding or removing the matching
    /// unmanaged constraint on the class.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// All eight inputs are evaluated before the delegate runs, Arg0 first and Arg7 last, so each
    /// input is read once per execution even when the delegate ignores that argument.
    /// </summary>
    protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // The arguments were captured into locals before this await, so the delegate sees the
        // input values as they were when Execute began; an exception from the delegate or its task
        // propagates out of Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Same eight inputs as the async method proxy, but the delegate returns Task&lt;TResult&gt;;
/// TResult must be unmanaged here, which is why Result is a ValueOutput, and
/// AsyncObjectFunctionProxy_00A0 below covers results without that constraint under the same node
/// name.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00A0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Readonly, so the output created in the constructor stays bound to this node for its whole
    /// lifetime.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // Result is written only after the task completes with a value; if the task faults or the
        // delegate throws, the Write below is never reached.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public AsyncValueFunctionProxy_00A0()
    {
        // The output is built with this node as its owner, which is why it is assigned in the
        // constructor and not in a field initializer.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Twin of AsyncValueFunctionProxy_00A0 with TResult left unconstrained, so the result goes through
/// an ObjectOutput; the inputs and call sequence are identical.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00A0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Readonly ObjectOutput created in the constructor, receiving whatever reference or value the
    /// awaited task yields, null included.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;
    protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_00A0()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Starts the 00A1 group, where T0 has no unmanaged constraint and Arg0 becomes an ObjectInput;
/// this class calls an Action synchronously and has no result.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00A1<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
{
    /// <summary>
    /// Arg0 is the only input whose kind differs from the 00A0 classes; Arg1 to Arg7 keep the same
    /// layout.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Synchronous override: the Action runs to completion inside this call, and any exception it
    /// throws leaves Execute directly.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Synchronous function proxy for unmanaged results; the delegate's return value is written to a
/// ValueOutput in the same call that evaluated the inputs.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00A1<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // The value is written immediately after the call returns, so Result holds it as soon as
        // Execute finishes.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public SyncValueFunctionProxy_00A1()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous function proxy for results without the unmanaged constraint, pairing with
/// SyncValueFunctionProxy_00A1 under the same node name.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00A1<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;
    /// <summary>
    /// Same evaluation order as the other classes: inputs Arg0 to Arg7, then the call, then the
    /// single write to Result.
    /// </summary>
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public SyncObjectFunctionProxy_00A1()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Asynchronous counterpart of SyncMethodProxy_00A1, awaiting a Task-returning delegate with Arg0
/// read as an object input.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00A1<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // Execute's own task completes only when the delegate's task does, so nothing in this node
        // finishes before the awaited work.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Async function proxy for unmanaged results with an object-typed first argument; it differs from
/// AsyncValueFunctionProxy_00A0 only in how Arg0 is read.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00A1<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;
    protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // Inputs are evaluated before the await, and only the write to Result happens after the
        // task resumes.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public AsyncValueFunctionProxy_00A1()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async function proxy whose result goes to an ObjectOutput, since TResult carries no unmanaged
/// constraint.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00A1<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;
    protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // If the delegate returns a task that never completes, Execute never reaches the write and
        // Result is not updated by this node.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_00A1()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
}
