/*
 * Each class turns a seven-parameter delegate into a ProtoFlux node. The base proxy supplies the
 * delegate, and each delegate parameter becomes an input field. When Execute runs, it reads every
 * input in order Arg0 to Arg6, calls the delegate once with those values, and, for function
 * variants, writes the return value to Result. Parameters constrained to unmanaged are read
 * through ValueInput and the rest through ObjectInput; a TResult constrained to unmanaged uses
 * ValueOutput, otherwise ObjectOutput. The _004E and _004F families differ only in whether T0 is a
 * value or an object input, and the async variants await the delegate's task before writing any
 * result.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Proxies a void delegate, so the node reads seven inputs and produces no value. T0, T4 and T5 are
/// constrained to unmanaged, which matches the ValueInput fields used for exactly those positions.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_004E<T0, T1, T2, T3, T4, T5, T6>: DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0: unmanaged where T4: unmanaged where T5: unmanaged
{
    /// <summary>
    /// The field number matches the delegate parameter position. Changing an input's kind between
    /// ValueInput and ObjectInput also means changing the unmanaged constraint on that type
    /// parameter in the class header.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// All seven inputs are evaluated before the delegate is called, so upstream evaluation
    /// finishes first. Each Evaluate receives default as its second argument. No exception handling
    /// exists here, so anything thrown by an input or by the method propagates out of Execute.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        // The delegate runs exactly once per execution, with arguments in the same order the
        // inputs were read.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// This is the same input layout as the method proxy, but for a function whose unmanaged TResult is
/// exposed through a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_004E<T0, T1, T2, T3, T4, T5, T6, TResult>: DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0: unmanaged where T4: unmanaged where T5: unmanaged where TResult: unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// Result is readonly and assigned only in the constructor, so the output exists for the node's
    /// whole lifetime.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        // The value is held in a local so that the write below happens only after the delegate
        // returns normally.
        TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // The context is cast to ExecutionContext for the write. If the delegate throws, this line
        // is never reached and Result keeps whatever it held before.
        Result.Write(val8, (ExecutionContext)context);
    }
    /// <summary>
    /// The constructor binds the output to this node by passing this as its owner.
    /// </summary>
    public SyncValueFunctionProxy_004E()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// This variant has no constraint on TResult, so the return value goes through an ObjectOutput.
/// Otherwise it matches the value-returning function proxy.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_004E<T0, T1, T2, T3, T4, T5, T6, TResult>: DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0: unmanaged where T4: unmanaged where T5: unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// Assigned once in the constructor below, bound to this node.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Written only after a successful call, using the same context the inputs were read from.
        Result.Write(val8, (ExecutionContext)context);
    }
    public SyncObjectFunctionProxy_004E()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// This async counterpart of the method proxy derives from DataModelAsyncMethodProxy and wraps a
/// delegate that returns a Task with no result.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_004E<T0, T1, T2, T3, T4, T5, T6>: DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0: unmanaged where T4: unmanaged where T5: unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// Every input is evaluated synchronously, before the first await, so all argument values are
    /// fixed before the method starts running.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        // Awaiting the task means a fault or cancellation inside it surfaces as an exception from
        // Execute, and Execute completes only when the method's task does.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// This is the async function variant for an unmanaged TResult, which is written through a
/// ValueOutput once the task completes.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_004E<T0, T1, T2, T3, T4, T5, T6, TResult>: DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0: unmanaged where T4: unmanaged where T5: unmanaged where TResult: unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        // The await unwraps Task<TResult>. Execution resumes here only after the task succeeds.
        TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // The result is written after the await, so an output read while the task is still pending
        // sees the previous value.
        Result.Write(val8, (ExecutionContext)context);
    }
    public AsyncValueFunctionProxy_004E()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// This async function variant leaves TResult unconstrained, so it writes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_004E<T0, T1, T2, T3, T4, T5, T6, TResult>: DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0: unmanaged where T4: unmanaged where T5: unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public readonly ObjectOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        // If the task faults, the exception is rethrown here and Result is not written.
        TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(val8, (ExecutionContext)context);
    }
    public AsyncObjectFunctionProxy_004E()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// In the _004F family, T0 is unconstrained and read through an ObjectInput. Only T4 and T5 remain
/// value inputs.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_004F<T0, T1, T2, T3, T4, T5, T6>: DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T4: unmanaged where T5: unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// Same flow as the _004E method proxy: read all seven inputs in order, then call the delegate
    /// once.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// This _004F function proxy has an unmanaged TResult, written through a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_004F<T0, T1, T2, T3, T4, T5, T6, TResult>: DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T4: unmanaged where T5: unmanaged where TResult: unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // The write follows the call, so a throwing delegate leaves the output unchanged.
        Result.Write(val8, (ExecutionContext)context);
    }
    public SyncValueFunctionProxy_004F()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// This _004F function proxy has an unconstrained TResult, written through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_004F<T0, T1, T2, T3, T4, T5, T6, TResult>: DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T4: unmanaged where T5: unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // The result is written only after the delegate returns.
        Result.Write(val8, (ExecutionContext)context);
    }
    public SyncObjectFunctionProxy_004F()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// This _004F async method proxy awaits a plain Task and produces no output value.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_004F<T0, T1, T2, T3, T4, T5, T6>: DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T4: unmanaged where T5: unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// The inputs are read before the method is invoked and before any await.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default);
        T1 arg1 = Arg1.Evaluate(context, default);
        T2 arg2 = Arg2.Evaluate(context, default);
        T3 arg3 = Arg3.Evaluate(context, default);
        T4 arg4 = Arg4.Evaluate(context, default);
        T5 arg5 = Arg5.Evaluate(context, default);
        T6 arg6 = Arg6.Evaluate(context, default);
        // Execute finishes when the method's task completes, and any fault in that task is
        // rethrown here.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
