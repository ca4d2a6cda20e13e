/*
 * Wraps a seven-argument delegate as a graph node that reads its arguments from input ports, calls
 * the delegate, and, for functions, publishes the return value on a single output port. Each class
 * follows the same path: evaluate Arg0 to Arg6 in order against the context, invoke the delegate,
 * then write the result. Argument types constrained to unmanaged are read through ValueInput and
 * all others through ObjectInput, and each numeric suffix fixes which positions are which. Sync
 * variants derive from DataModelMethodProxy and async variants from DataModelAsyncMethodProxy,
 * where Execute returns a Task.
 */
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.Undo;
using System.Runtime.CompilerServices;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Async function node for the suffix-0036 layout, with value inputs at positions 0, 3 and 6 and
/// object inputs elsewhere; its unmanaged result goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0036<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    /// <summary>
    /// Each port's kind must match its type parameter's constraint, so T0 = int gives
    /// ValueInput&lt;int&gt;, while a managed type such as string could only sit in an ObjectInput
    /// slot.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    /// <summary>
    /// Readonly, so the only assignment is in the constructor, and it stays bound to this node for
    /// the node's lifetime.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    /// <summary>
    /// Awaited delegate calls let the node finish later than the caller that started it; the output
    /// is written only once the task completes.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        // The inputs are read one after another from Arg0 to Arg6, each passing default as the
        // second argument, so every argument is fixed before the delegate runs.
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        // If the delegate throws or its task faults, the exception propagates out of Execute and
        // the Write below is never reached, so Result keeps whatever it held before.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // The context is the same object given to Execute, still used after the await, so the
        // value lands in the evaluation that started this call.
        Result.Write<TResult>(value, context);
    }

    /// <summary>
    /// Result cannot be set in a field initializer, because C# forbids using this there and the
    /// output needs its owning node.
    /// </summary>
    public AsyncValueFunctionProxy_0036()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same layout and flow as the class above, except that TResult has no unmanaged constraint, so the
/// result goes to an ObjectOutput and may be a reference type.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0036<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    /// <summary>
    /// An ObjectOutput holds any TResult, including null returned by the delegate.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write<TResult>(value, context);
    }

    public AsyncObjectFunctionProxy_0036()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Sync method node for the suffix-0037 layout, with value inputs only at positions 3 and 6; it
/// wraps an Action, so it has no Result port.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0037<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;

    /// <summary>
    /// Runs to completion on the calling thread, and the Action's return is void, so the only
    /// effects are those the delegate itself performs.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        // Arguments are passed in port order; reordering the Evaluate lines would change
        // evaluation order but not which value reaches which parameter.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
/// <summary>
/// Sync function node for the 0037 layout whose unmanaged TResult goes to a ValueOutput; for
/// example, a delegate returning 5 for TResult = int writes 5 to Result.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0037<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        // The delegate's return value is written immediately after the call, within the same
        // Execute.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write<TResult>(value, context);
    }

    public SyncValueFunctionProxy_0037()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Object-output counterpart of the class above, used when TResult is not constrained to unmanaged.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0037<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    /// <summary>
    /// Constructed with this in the constructor below, tying the output to this node.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write<TResult>(value, context);
    }

    public SyncObjectFunctionProxy_0037()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async method node for the 0037 layout; the delegate returns a plain Task, so there is no output
/// port.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0037<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        // Awaiting ties this node's completion to the delegate's task, and a faulted task rethrows
        // here.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
/// <summary>
/// Async function node for the 0037 layout with an unmanaged result, identical in flow to the 0036
/// async value node apart from which ports are value or object inputs.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0037<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Runs only after the awaited task has produced a value.
        Result.Write<TResult>(value, context);
    }

    public AsyncValueFunctionProxy_0037()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async function node for the 0037 layout whose result may be any type and so is written to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0037<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T3 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // A null result from the task is written as is.
        Result.Write<TResult>(value, context);
    }

    public AsyncObjectFunctionProxy_0037()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Sync method node for the suffix-0038 layout, with value inputs at positions 0, 1, 2 and 6 and
/// object inputs at 3, 4 and 5.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0038<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        // As in the other classes, all seven arguments are evaluated before the delegate is
        // invoked.
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
/// <summary>
/// Sync function node for the 0038 layout with an unmanaged result sent to a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0038<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate<T0>(context, default);
        T1 arg1 = Arg1.Evaluate<T1>(context, default);
        T2 arg2 = Arg2.Evaluate<T2>(context, default);
        T3 arg3 = Arg3.Evaluate<T3>(context, default);
        T4 arg4 = Arg4.Evaluate<T4>(context, default);
        T5 arg5 = Arg5.Evaluate<T5>(context, default);
        T6 arg6 = Arg6.Evaluate<T6>(context, default);
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Written after the delegate returns; an exception from the call skips this write.
        Result.Write<TResult>(value, context);
    }

    /// <summary>
    /// Every class with a Result port creates it here, so a new output type must also be built in
    /// the constructor.
    /// </summary>
    public SyncValueFunctionProxy_0038()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
