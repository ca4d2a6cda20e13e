/*
 * Wraps delegates that take eight parameters as graph nodes. Each class holds one input per
 * parameter, reads all eight from the evaluation context, and calls the delegate passed to
 * Execute; the function variants also write the return value to a Result output. Type parameters
 * constrained to unmanaged are read through ValueInput and the rest through ObjectInput. The two
 * suffix groups differ only in which slots are value-typed: in 00B1 these are slots 1, 2, 3 and 6,
 * and in 00B2 slots 0, 2, 3 and 6. Sync classes derive from DataModelMethodProxy and run the
 * delegate inline, while async ones derive from DataModelAsyncMethodProxy and await the returned
 * task before writing any output.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Node for a void delegate; it has no output, so its only effect is whatever the delegate does
/// with the eight evaluated arguments.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00B1<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    /// <summary>
    /// Arg0 is an object input because T0 has no unmanaged constraint in this class; changing a
    /// constraint means switching the input kind to match.
    /// </summary>
    public ObjectInput<T0> Arg0;

    /// <summary>
    /// Arg1, Arg2, Arg3 and Arg6 are value inputs, which the class declaration supports by
    /// requiring T1, T2, T3 and T6 to be unmanaged.
    /// </summary>
    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Inputs are evaluated in declaration order, Arg0 through Arg7, and only then is the delegate
    /// called; each Evaluate receives default of its own type as the second argument.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // Arguments map by position, argN to parameter N, so reordering the fields or locals
        // silently reorders the call.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Same inputs as the method proxy plus one output; TResult must be unmanaged here, which is what
/// allows Result to be a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00B1<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Readonly, so it is bound once in the constructor and the same output object serves every
    /// execution of this node.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Reached only after the delegate returns normally; if the delegate throws, this write is
        // skipped.
        Result.Write(value, context);
    }

    public SyncValueFunctionProxy_00B1()
    {
        // The node passes itself when creating its output, and this has to happen in the
        // constructor because the field is readonly.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Counterpart of the value function proxy for a TResult with no unmanaged constraint, such as a
/// reference type, which goes through an ObjectOutput instead.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00B1<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Object-typed output, bound once in the constructor like the value variant's Result.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // As in the value variant, the write happens only after the delegate returns, so a thrown
        // exception leaves Result untouched by this call.
        Result.Write(value, context);
    }

    public SyncObjectFunctionProxy_00B1()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async node for delegates that return a plain Task; nothing is written, so completion of the
/// awaited task is its only observable result.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00B1<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    /// <summary>
    /// All eight inputs are read synchronously before the delegate is invoked, so the evaluated
    /// values are captured before the first await.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // If the task faults or is cancelled, the await rethrows and the exception leaves Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Async counterpart of SyncValueFunctionProxy_00B1; TResult is unmanaged and is unwrapped from the
/// Task&lt;TResult&gt; the delegate returns.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00B1<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Runs in the continuation after the await resumes, so Result is written only once the
        // task has completed successfully.
        Result.Write(value, context);
    }

    public AsyncValueFunctionProxy_00B1()
    {
        // The output is created per node instance, with this node passed as its owner.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async variant for a TResult with no unmanaged constraint, unwrapped from Task&lt;TResult&gt; and
/// written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00B1<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Like the value variant, this write waits for the task to complete; a faulted task skips
        // it.
        Result.Write(value, context);
    }

    public AsyncObjectFunctionProxy_00B1()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// The 00B2 group differs from 00B1 only in slots 0 and 1: here T0 is unmanaged and read by a
/// ValueInput, while T1 is read by an ObjectInput; slots 2 to 7 match 00B1.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00B2<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    /// <summary>
    /// Value input to match the unmanaged constraint on T0.
    /// </summary>
    public ValueInput<T0> Arg0;

    /// <summary>
    /// Object input because T1 has no constraint in this group.
    /// </summary>
    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Same order as the other proxies: evaluate Arg0 to Arg7, then call the delegate once with
    /// them.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Value function proxy of the 00B2 layout; TResult must be unmanaged so that it fits a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00B2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Readonly output assigned in the constructor and reused across executions.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // The delegate runs with the arguments in positional order, and its return value is held
        // until the write below.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }

    public SyncValueFunctionProxy_00B2()
    {
        // Passing this ties the output to this node; the assignment must stay in the constructor
        // because Result is readonly.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Object-result function proxy of the 00B2 layout; TResult is unconstrained, so an ObjectOutput is
/// used.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00B2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Written after the delegate returns; an exception from the delegate skips this write.
        Result.Write(value, context);
    }

    public SyncObjectFunctionProxy_00B2()
    {
        // Creates the object output with this node as owner, mirroring the value variant.
        Result = new ObjectOutput<TResult>(this);
    }
}
