/*
 * Turns eight-argument delegates into graph nodes, in synchronous and asynchronous forms, with and
 * without a return value. Each class takes the delegate in Execute and first evaluates its eight
 * inputs in order, Arg0 to Arg7, against the same context. It then invokes the delegate with those
 * values and, for the function variants, writes the return value to Result. Type parameters
 * constrained to unmanaged are wired through ValueInput or ValueOutput, and the rest through
 * ObjectInput or ObjectOutput. The _00B2 variants differ from _00B3 only in taking Arg0 as a value
 * input.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps an Action with eight parameters that returns nothing, so this node has inputs but no data
/// output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00B3<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    /// <summary>
    /// T2, T3 and T6 carry the unmanaged constraint, so those slots are ValueInput and the others
    /// are ObjectInput; changing a constraint in the header means changing the matching field's
    /// input kind too.
    /// </summary>
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;
    /// <summary>
    /// All eight inputs are evaluated before the call, so side effects of evaluating them happen in
    /// order Arg0 to Arg7 and are complete before the delegate runs.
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
        // Any exception from the delegate propagates out of Execute unchanged, since nothing here
        // catches it.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Same eight inputs as the method proxy, but wraps a Func whose unmanaged TResult is exposed
/// through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00B3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Readonly, so it can only be assigned in the constructor below; the output is bound to this
    /// node instance for its whole lifetime.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    public SyncValueFunctionProxy_00B3()
    {
        // The output is created with this node as its owner, which ties Result to this instance
        // rather than sharing it across nodes.
        Result = new ValueOutput<TResult>(this);
    }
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
        // The Write on the next line is reached only if the delegate returns normally; if it
        // throws, nothing is written for this execution.
        TResult arg9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(in arg9, context);
    }
}
/// <summary>
/// Identical to the value function proxy except that TResult has no unmanaged constraint, so the
/// result goes through an ObjectOutput instead.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00B3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;
    public SyncObjectFunctionProxy_00B3()
    {
        Result = new ObjectOutput<TResult>(this);
    }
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
        TResult arg9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(in arg9, context);
    }
}
/// <summary>
/// Asynchronous form of the method proxy: the delegate returns a Task, and Execute completes only
/// when that task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00B3<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Inputs are read synchronously before the first await, so their values are fixed from the
    /// context as it stands when Execute starts.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // Awaiting means a faulted or cancelled task surfaces as an exception from Execute rather
        // than being ignored.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Async counterpart of the value function proxy: the delegate yields Task&lt;TResult&gt;, and
/// TResult must be unmanaged for the ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00B3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;
    /// <summary>
    /// Result is created once per node here, before any Execute call can write to it.
    /// </summary>
    public AsyncValueFunctionProxy_00B3()
    {
        Result = new ValueOutput<TResult>(this);
    }
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // The result is written only after the task completes successfully; between the call and
        // completion, Result has not been updated by this execution.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(in val, context);
    }
}
/// <summary>
/// Async counterpart of the object function proxy, with TResult unconstrained and exposed through
/// an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00B3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;
    public AsyncObjectFunctionProxy_00B3()
    {
        Result = new ObjectOutput<TResult>(this);
    }
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // If the awaited task faults, the exception leaves Execute here and the Write below never
        // runs.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(in val, context);
    }
}
/// <summary>
/// Matches AsyncMethodProxy_00B3 except that T0 is constrained to unmanaged, so Arg0 is a
/// ValueInput rather than an ObjectInput.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00B2<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    /// <summary>
    /// Value input because of the T0 unmanaged constraint; the remaining slots follow the same
    /// pattern as the _00B3 classes.
    /// </summary>
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Async value function with an unmanaged T0 and an unmanaged TResult, so both Arg0 and Result use
/// the value-typed port kinds.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00B2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;
    public AsyncValueFunctionProxy_00B2()
    {
        Result = new ValueOutput<TResult>(this);
    }
    /// <summary>
    /// The flow is the same as in the other async functions: evaluate Arg0 to Arg7, await the
    /// delegate, then write to Result.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(in val, context);
    }
}
/// <summary>
/// Async object function with an unmanaged T0; only Arg0 differs from
/// AsyncObjectFunctionProxy_00B3, while Result stays an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00B2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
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
    public AsyncObjectFunctionProxy_00B2()
    {
        Result = new ObjectOutput<TResult>(this);
    }
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Written in the same context the inputs were evaluated in, after the awaited call
        // completes without throwing.
        Result.Write(in val, context);
    }
}
