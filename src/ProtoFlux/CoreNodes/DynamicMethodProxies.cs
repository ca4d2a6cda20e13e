/*
 * Generic graph nodes that each wrap a five-argument delegate so a ProtoFlux graph can call it.
 * Each Execute reads Arg0 through Arg4 from the context in order, invokes the delegate it is
 * handed, and, in function variants, writes the return value to Result. Unmanaged argument types
 * are read through ValueInput and the rest through ObjectInput, and each class's unmanaged
 * constraints match exactly its ValueInput slots. Sync variants derive from DataModelMethodProxy
 * and take an Action or Func; async variants derive from DataModelAsyncMethodProxy and await a
 * returned Task. The suffix groups classes with the same value/object slot pattern.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Slot pattern here is value, value, value, object, value, so T3 alone is unconstrained. The
/// result goes to an ObjectOutput, so TResult may be any type, e.g. &lt;int, float, bool, string,
/// int, string&gt; is a valid instantiation.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0008<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
    where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    /// <summary>
    /// T3 carries no unmanaged constraint, so it cannot use ValueInput and is read as an object
    /// input instead.
    /// </summary>
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    /// <summary>
    /// Assigned only in the constructor; being readonly, the output port object is fixed for the
    /// node's lifetime.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        // Each input is evaluated with default(T0) as the second argument to Evaluate, which for
        // an int is 0 and for a reference type is null.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        // All five inputs are read before the delegate is called, so their values are fixed for
        // this call. If the returned task faults, the exception surfaces at this await and Result
        // is not written.
        TResult result = await method(arg0, arg1, arg2, arg3, arg4);
        // Write takes an ExecutionContext, so the engine context is cast. The write happens only
        // after the awaited task has completed.
        Result.Write(result, (ExecutionContext)context);
    }

    /// <summary>
    /// The output port is created with this node as its owner, which ties Result to this instance.
    /// </summary>
    public AsyncObjectFunctionProxy_0008()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Slot pattern is object, value, value, object, value; the constraints on T1, T2 and T4 match the
/// three ValueInput fields. There is no Result because an Action returns nothing.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0009<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;

    /// <summary>
    /// Runs the delegate synchronously on the caller; an exception thrown by method propagates out
    /// of Execute unchanged.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        method(arg0, arg1, arg2, arg3, arg4);
    }
}

/// <summary>
/// Same object, value, value, object, value slots, but TResult is constrained to unmanaged, which
/// lets the result go to a ValueOutput rather than an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0009<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>>
    where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        // The result is written in the same call that produced it, with no await in between.
        TResult result = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(result, (ExecutionContext)context);
    }

    public SyncValueFunctionProxy_0009()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Identical to the value-function variant with the same suffix except that TResult is
/// unconstrained, so the result uses an ObjectOutput; a string or class result needs this form.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0009<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>>
    where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        // If method throws, the Write below is skipped and Result keeps whatever it held before.
        TResult result = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(result, (ExecutionContext)context);
    }

    public SyncObjectFunctionProxy_0009()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// The wrapped delegate is a Func returning Task, not an Action, so the call can be awaited. With
/// nothing to return, the node exposes no Result port.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0009<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;

    /// <summary>
    /// Inputs are read synchronously at the start; only the delegate call is awaited.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        // Awaiting keeps this Execute pending until the task completes, and rethrows if the task
        // faults.
        await method(arg0, arg1, arg2, arg3, arg4);
    }
}

/// <summary>
/// Async counterpart of the value function proxy for this slot pattern. The awaited TResult must be
/// unmanaged because it is written to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0009<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
    where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        // The await unwraps Task<TResult> to TResult before writing, so the output receives the
        // completed value rather than the task.
        TResult result = await method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(result, (ExecutionContext)context);
    }

    public AsyncValueFunctionProxy_0009()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Async function for the object, value, value, object, value pattern with an unconstrained result
/// written to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0009<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
    where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        // A faulted task throws here, so the Write on the next line only runs on success.
        TResult result = await method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(result, (ExecutionContext)context);
    }

    public AsyncObjectFunctionProxy_0009()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Slot pattern is value, object, value, object, value; the constraints on T0, T2 and T4 match the
/// ValueInput fields, while T1 and T3 are read as objects.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_000A<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>>
    where T0 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;

    /// <summary>
    /// Five inputs are evaluated in order Arg0 to Arg4 before the call, so any side effects of
    /// evaluating them happen in that order.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        method(arg0, arg1, arg2, arg3, arg4);
    }
}

/// <summary>
/// Value-returning variant of the value, object, value, object, value pattern; TResult must be
/// unmanaged to fit the ValueOutput created in the constructor.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_000A<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>>
    where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        TResult result = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(result, (ExecutionContext)context);
    }

    public SyncValueFunctionProxy_000A()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Same pattern with an unconstrained TResult, so any return type is written through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_000A<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>>
    where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        TResult result = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(result, (ExecutionContext)context);
    }

    public SyncObjectFunctionProxy_000A()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Async action for the value, object, value, object, value pattern; awaits the returned Task and
/// writes nothing.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_000A<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>>
    where T0 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        await method(arg0, arg1, arg2, arg3, arg4);
    }
}

/// <summary>
/// Async value function for this pattern; TResult is unmanaged to match the ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_000A<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
    where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public readonly ValueOutput<TResult> Result;


    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        // The result is written only once the awaited task completes successfully.
        TResult result = await method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(result, (ExecutionContext)context);
    }

    public AsyncValueFunctionProxy_000A()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Async object function for this pattern; TResult is unconstrained and goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_000A<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
    where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        TResult result = await method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(result, (ExecutionContext)context);
    }

    public AsyncObjectFunctionProxy_000A()
    {
        // Without this assignment, the Write at the end of Execute would have no output port to
        // write to.
        Result = new ObjectOutput<TResult>(this);
    }
}
