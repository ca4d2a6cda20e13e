/*
 * Wraps a five-argument delegate as a graph node, so a method or function can be called from the
 * node graph. Each class reads Arg0 to Arg4 from the context in order, calls the delegate given to
 * Execute, and writes any return value to Result. Slots whose type is constrained to unmanaged use
 * ValueInput or ValueOutput, and the rest use ObjectInput or ObjectOutput. The sync classes return
 * once the call finishes, while the async ones write Result only after the awaited task completes.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Calls a function whose first four arguments are object inputs and whose fifth is an unmanaged
/// value input, and sends the return value out as an object.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_000F<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public readonly ObjectOutput<TResult> Result;

    /// <summary>
    /// All five inputs are evaluated left to right before the delegate runs, so each input is read
    /// once per execution and every read comes before the call.
    /// </summary>
    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // If the delegate throws, Result.Write is never reached, so the output keeps whatever it
        // held before.
        TResult val2 = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val2, context);
    }

    /// <summary>
    /// Result is readonly, so it can only be created here; passing this gives the output its owning
    /// node.
    /// </summary>
    public SyncObjectFunctionProxy_000F()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Same argument layout as the function proxy above, but the delegate returns a plain Task, so
/// there is no output and the node's work is the awaited call.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000F<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    /// <summary>
    /// Inputs are read before the first await, so their values come from the context as it was when
    /// execution started, not after the task resumes.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // Awaiting passes any exception from the task up to the caller of Execute instead of
        // dropping it.
        await method(arg0, arg1, arg2, arg3, arg4);
    }
}

/// <summary>
/// TResult is constrained to unmanaged here, which is why the result goes through a ValueOutput
/// rather than an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_000F<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T4 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // The write happens only after the awaited task completes with a value; a faulted or
        // cancelled task rethrows at the await and skips the write.
        Result.Write(await method(arg0, arg1, arg2, arg3, arg4), context);
    }

    public AsyncValueFunctionProxy_000F()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Shares its node name and delegate shape with the value variant, but TResult has no unmanaged
/// constraint, so any result type is written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000F<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        Result.Write(await method(arg0, arg1, arg2, arg3, arg4), context);
    }

    public AsyncObjectFunctionProxy_000F()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Here the layout is reversed from the classes above: Arg0 to Arg3 are unmanaged value inputs and
/// Arg4 is an object input, and the action returns nothing.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0010<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    /// <summary>
    /// Evaluation order is Arg0 through Arg4, then the call, the same as in every other class here.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4);
    }
}

/// <summary>
/// Value inputs for Arg0 to Arg3, an object input for Arg4, and an unmanaged result written through
/// a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0010<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // The result is held in a local and written only after the call returns normally.
        TResult val = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public SyncValueFunctionProxy_0010()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Same inputs as the value function proxy above, but the return type is unconstrained and leaves
/// through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0010<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        TResult val = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public SyncObjectFunctionProxy_0010()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Async action over the Arg0 to Arg3 value, Arg4 object layout; no output is produced, and the
/// node completes when the returned task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0010<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4);
    }
}

/// <summary>
/// Async function with an unmanaged result; the awaited value is written to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0010<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // For example, if the delegate's task completes with 5, Result receives 5 only after that
        // completion, never a default value beforehand.
        Result.Write(await method(arg0, arg1, arg2, arg3, arg4), context);
    }

    public AsyncValueFunctionProxy_0010()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Async function with an unconstrained result, written through an ObjectOutput once the task
/// completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0010<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        Result.Write(await method(arg0, arg1, arg2, arg3, arg4), context);
    }

    public AsyncObjectFunctionProxy_0010()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Arg0 and Arg4 are object inputs and Arg1 to Arg3 are unmanaged value inputs; the action's return
/// is void, so nothing is written.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0011<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4);
    }
}

/// <summary>
/// Same mixed layout of object Arg0, value Arg1 to Arg3 and object Arg4, with an unmanaged result
/// sent through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0011<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        TResult val = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public SyncValueFunctionProxy_0011()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Same inputs as the class above, with an unconstrained result type written through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0011<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // The delegate runs synchronously, so the result is written in the same Execute call that
        // read the inputs.
        TResult val = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public SyncObjectFunctionProxy_0011()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
