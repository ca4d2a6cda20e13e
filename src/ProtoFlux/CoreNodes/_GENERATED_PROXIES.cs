/*
 * Lets a node graph call a six-parameter delegate as a node: each class reads its six arguments
 * from input ports, invokes the delegate it is handed, and, for the function variants, writes the
 * result to an output port. Execute is an override, so the base proxy type decides when it runs
 * and which delegate it passes. The async variants await the delegate's task before writing the
 * result, and the method variants have no output at all. Classes sharing a numeric suffix share
 * one input layout, with value and object ports in the same positions.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Sync function proxy for the 0004 layout, whose result goes through an object port, so TResult
/// carries no unmanaged constraint.
/// </summary>
[NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0004<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    /// <summary>
    /// Ports for the 0004 layout: Arg2 is an object input and the other five are value inputs. The
    /// unmanaged constraints match this exactly, with every type read through a ValueInput
    /// constrained and T2 left open.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;

    /// <summary>
    /// Readonly, so it can only be assigned in the constructor, which creates it once per node
    /// instance.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    /// <summary>
    /// Evaluates all six inputs against the same context, calls the delegate once, then publishes
    /// its return value on Result.
    /// </summary>
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        // Inputs are evaluated in order from Arg0 to Arg5, and all of them before the call. If any
        // evaluation throws, the delegate is not invoked and Result is not written.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // An exception thrown by the delegate propagates out of Execute, and the write below is
        // skipped.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
        // Written with the same context the inputs were read from, so the output belongs to this
        // evaluation.
        Result.Write(value, context);
    }

    public SyncObjectFunctionProxy_0004()
    {
        // The node itself is passed in as the port's owner.
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Async counterpart of a method proxy for the 0004 layout: it only awaits the returned task and
/// exposes no result port.
/// </summary>
[NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0004<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;

    /// <summary>
    /// Every input is read synchronously before the first await, so later changes to the inputs
    /// cannot affect arguments already captured.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // A faulted or cancelled task rethrows here, which ends Execute with the same exception.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}

/// <summary>
/// Async function proxy for the 0004 layout that unwraps Task&lt;TResult&gt; into a value port,
/// which is why TResult must be unmanaged here but not in the object variant below.
/// </summary>
[NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0004<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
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
        // The result is only available once the task completes, so the write waits for it.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        // Uses the context captured at the start of Execute, even though the write may happen
        // after other work has run.
        Result.Write(value, context);
    }

    public AsyncValueFunctionProxy_0004()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Same as the value variant, but the awaited result goes to an object port and TResult is
/// unconstrained.
/// </summary>
[NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0004<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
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
        // Skipped if the awaited task faults.
        Result.Write(value, context);
    }

    public AsyncObjectFunctionProxy_0004()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Method proxy for the 0005 layout: Arg0 and Arg2 are object inputs and the rest are value inputs.
/// It returns nothing, so no output port is declared.
/// </summary>
[NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0005<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>>
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    /// <summary>
    /// T0 and T2 are the unconstrained parameters, matching the two ObjectInput ports.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // The delegate's effects are the node's only outcome, and nothing is written back to the
        // context here.
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}

/// <summary>
/// Sync function proxy for the 0005 layout with a value-port result, so TResult is constrained to
/// unmanaged.
/// </summary>
[NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0005<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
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
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }

    /// <summary>
    /// Result is the only port constructed here, because the argument fields are not readonly and
    /// are not assigned in this class.
    /// </summary>
    public SyncValueFunctionProxy_0005()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Object-port result variant for the 0005 layout, with TResult unconstrained.
/// </summary>
[NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0005<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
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

    public SyncObjectFunctionProxy_0005()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Async method proxy for the 0005 layout: it awaits the task and discards its completion, with no
/// output.
/// </summary>
[NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0005<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;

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
/// Async function proxy for the 0005 layout whose awaited result goes to a value port.
/// </summary>
[NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0005<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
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
        // Inputs were captured before this await, and Result is written only after a successful
        // completion.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }

    public AsyncValueFunctionProxy_0005()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Async object-result variant for the 0005 layout.
/// </summary>
[NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0005<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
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

    public AsyncObjectFunctionProxy_0005()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Method proxy for the 0006 layout: Arg1 and Arg2 are object inputs, while Arg0, Arg3, Arg4 and
/// Arg5 are value inputs.
/// </summary>
[NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0006<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>>
    where T0 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    /// <summary>
    /// T0 is read through a value port and is therefore constrained, unlike the 0005 layout where
    /// T0 is an object.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // Invoked synchronously after all six inputs are evaluated, with any exception propagating
        // to the caller of Execute.
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
