/*
 * Lets a ProtoFlux graph call a seven-argument delegate as a node. Each class has one input port
 * per parameter; its Execute reads all seven inputs from the given context, calls the delegate
 * and, for functions, writes the return value to a Result output. A type parameter constrained to
 * unmanaged gets a ValueInput or ValueOutput port; any other gets an ObjectInput or ObjectOutput.
 * The 006F classes take only T4 by value, and the 0070 classes take T0 through T3 by value. The
 * async classes await the returned task before writing Result, so the output is set only once the
 * delegate's work has finished.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function node in the 006F layout. T4 is the only unmanaged-constrained argument, so
/// Arg4 is the single ValueInput and the other six arguments use ObjectInput ports. TResult has no
/// constraint, so the return value leaves through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_006F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<
    T0, T1, T2, T3, T4, T5, T6, TResult>> where T4 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    /// <summary>
    /// Result
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    /// <summary>
    /// Receives the delegate as method. Arg0 through Arg6 are evaluated in order before the call,
    /// so if one Evaluate throws, the later inputs are not read and the delegate does not run.
    /// </summary>
    protected override void Execute(
        System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Every argument is passed in the position of its port, so Arg3's value becomes the fourth
        // parameter of method.
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // The write runs only if method returns normally; an exception from the delegate leaves
        // Result unwritten for this execution.
        Result.Write(val, context);
    }

    public SyncObjectFunctionProxy_006F()
    {
        // Result is readonly, so it can only be assigned here, in the constructor; the output is
        // given this node as its owner.
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Async method node with no output, in the 006F layout: Arg4 is by value and the rest are object
/// ports. The delegate returns a plain Task, which Execute awaits.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_006F<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<
    T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task>> where T4 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    /// <summary>
    /// The task returned by Execute completes only when the delegate's task does, so anything
    /// waiting on this node sees the delegate's full run.
    /// </summary>
    protected override async global::System.Threading.Tasks.Task Execute(
        System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Awaiting here rethrows a fault or cancellation of the delegate's task out of Execute
        // itself.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }

    /// <summary>
    /// Nothing to initialise, since this node has no output field.
    /// </summary>
    public AsyncMethodProxy_006F()
    {
    }
}

/// <summary>
/// Async function node whose TResult is constrained to unmanaged, so the awaited value leaves
/// through a ValueOutput. Its inputs follow the 006F layout, with only Arg4 by value.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_006F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<
    T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>> where T4 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    /// <summary>
    /// Result
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    protected override async global::System.Threading.Tasks.Task Execute(
        System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The await suspends Execute until the delegate's task completes. If that task faults or
        // is cancelled, the exception surfaces here and the next line never runs.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Result is written in the continuation after the await, so the output keeps its earlier
        // state for the whole time the delegate's task is pending.
        Result.Write(val, context);
    }

    public AsyncValueFunctionProxy_006F()
    {
        // Created in the constructor because the field is readonly; a ValueOutput is used because
        // TResult is unmanaged.
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Matches the value variant above, but TResult is unconstrained and goes out through an
/// ObjectOutput. Both classes carry the node name "Async Function Proxy".
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_006F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<
    T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>> where T4 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    /// <summary>
    /// Result
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    protected override async global::System.Threading.Tasks.Task Execute(
        System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The awaited result is taken only after all seven inputs have been read before the call.
        // If inputs change while the task is pending, the delegate does not see the change.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(val, context);
    }

    public AsyncObjectFunctionProxy_006F()
    {
        // Result is readonly, so the ObjectOutput must be built here, owned by this node.
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Synchronous method node in the 0070 layout: T0 through T3 are constrained to unmanaged and use
/// ValueInput ports, and T4 to T6 use ObjectInput ports. The delegate is an Action, so the class
/// has no Result output.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0070<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<
    T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    /// <summary>
    /// Reads the inputs in the same order as the other classes, Arg0 first.
    /// </summary>
    protected override void Execute(
        System.Action<T0, T1, T2, T3, T4, T5, T6> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Whatever the Action returns is discarded, so its side effects are the node's only
        // effect.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }

    public SyncMethodProxy_0070()
    {
    }
}

/// <summary>
/// Synchronous function node in the 0070 layout whose TResult is constrained to unmanaged, so the
/// return value goes out through a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0070<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<
    T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    /// <summary>
    /// Result
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    protected override void Execute(
        System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The call runs only after all seven Evaluate calls succeed.
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Skipped if method throws, so Result is not updated on failure.
        Result.Write(val, context);
    }

    public SyncValueFunctionProxy_0070()
    {
        // The readonly ValueOutput is created here with this node as its owner.
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Same 0070 input layout as the class above, but TResult is unconstrained, so the return value
/// goes out through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0070<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<
    T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    /// <summary>
    /// Result
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    protected override void Execute(
        System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Written only when method returns normally.
        Result.Write(val, context);
    }

    public SyncObjectFunctionProxy_0070()
    {
        // Assigned in the constructor because the field is readonly.
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Async method node in the 0070 layout, with no output. Execute finishes only when the delegate's
/// Task finishes.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0070<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<
    T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    protected override async global::System.Threading.Tasks.Task Execute(
        System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // A fault in the delegate's task is rethrown here out of Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }

    public AsyncMethodProxy_0070()
    {
    }
}

/// <summary>
/// Async function node in the 0070 layout with an unmanaged-constrained TResult, so the awaited
/// value goes out through a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0070<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<
    T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    /// <summary>
    /// Result
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    protected override async global::System.Threading.Tasks.Task Execute(
        System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Execute suspends here until the delegate's task completes; a faulted or cancelled task
        // throws, and Result is not written.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Runs in the continuation, after the awaited value is available.
        Result.Write(val, context);
    }

    public AsyncValueFunctionProxy_0070()
    {
        // The readonly ValueOutput is created with this node as its owner.
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Async function node in the 0070 layout with an unconstrained TResult, so the awaited value goes
/// out through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0070<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<
    T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    /// <summary>
    /// Result
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    protected override async global::System.Threading.Tasks.Task Execute(
        System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method,
        global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The inputs were all read before the delegate started, so the call works on those values
        // even if the graph changes during the await.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Written only after the task completes successfully.
        Result.Write(val, context);
    }

    public AsyncObjectFunctionProxy_0070()
    {
        // The readonly ObjectOutput must be created in the constructor, owned by this node.
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}
