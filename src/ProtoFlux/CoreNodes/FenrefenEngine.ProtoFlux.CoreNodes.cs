/*
 * Wraps a delegate that takes seven arguments as a graph node. Each class holds one input per
 * parameter, and its Execute reads Arg0 through Arg6 in that order against the given context,
 * calls the delegate with them, and, in the function variants, writes the return value to Result.
 * Synchronous classes derive from DataModelMethodProxy and call the delegate inline, while
 * asynchronous ones derive from DataModelAsyncMethodProxy and await the returned task before
 * writing Result. Type parameters bound to ValueInput or ValueOutput carry an unmanaged
 * constraint, and those bound to ObjectInput or ObjectOutput do not; the classes differ in which
 * positions use which kind.
 */
using System;
using System.Threading.Tasks;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Asynchronous function node whose first and last three arguments are value inputs and whose
/// middle three are object inputs; the unmanaged result goes to a value output once the task
/// finishes.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_000E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    /// <summary>
    /// Each ArgN feeds parameter N of the delegate, and it is a value input here because T0 is
    /// constrained to unmanaged.
    /// </summary>
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    /// <summary>
    /// Readonly, so the output built in the constructor is the only instance this node ever
    /// exposes.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    /// <summary>
    /// Each input is evaluated exactly once per execution, in order Arg0 to Arg6, and all of them
    /// are evaluated before the delegate is invoked.
    /// </summary>
    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Awaiting suspends this method until the delegate's task completes; if that task faults
        // or is cancelled, the exception propagates from here and Result is not written.
        TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Reached only after a successful await, so a task that never completes leaves Result
        // unwritten.
        Result.Write(value8, context);
    }

    /// <summary>
    /// Result must be created here rather than in a field initializer, because the output is given
    /// the node itself and a field initializer cannot reference this.
    /// </summary>
    public AsyncValueFunctionProxy_000E()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same argument layout as the value variant, but TResult is unconstrained, so the result goes
/// through an ObjectOutput and may be a reference type.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_000E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public AsyncObjectFunctionProxy_000E()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous action node with object inputs for the first four parameters and value inputs for
/// the last three; it has no output.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_000F<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    /// <summary>
    /// The delegate returns nothing, so the node's only effect is whatever the delegate does with
    /// the evaluated arguments.
    /// </summary>
    protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // An exception thrown by the delegate is not caught here and leaves Execute.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
/// <summary>
/// Synchronous function with the same layout of four object inputs and three value inputs, writing
/// an unmanaged return value to a value output.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_000F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Runs inline, and the Write below happens only if the delegate returns normally.
        TResult value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public SyncValueFunctionProxy_000F()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Counterpart for any result type: TResult is unconstrained, so Result is an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_000F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public readonly ObjectOutput<TResult> Result;

    /// <summary>
    /// Same read, call and write order as the value-result variant; only the kind of output
    /// differs.
    /// </summary>
    protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public SyncObjectFunctionProxy_000F()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Asynchronous action: the delegate returns a plain Task, so there is no Result, and Execute
/// completes when that task completes.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_000F<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Because the call sits inside an async method, an exception the delegate throws before
        // returning its task is also captured in the task that Execute returns.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
/// <summary>
/// Async function with object inputs for Arg0 to Arg3 and value inputs for Arg4 to Arg6, producing
/// an unmanaged result through a value output.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_000F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public readonly ValueOutput<TResult> Result;

    /// <summary>
    /// All inputs are read before the await, so the delegate receives the values they had at that
    /// moment and never reads them again.
    /// </summary>
    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public AsyncValueFunctionProxy_000F()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Variant of the preceding node whose result may be a reference type; a null result from the task
/// is passed straight to Result.Write.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_000F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public readonly ObjectOutput<TResult> Result;

    /// <summary>
    /// The order matches the value-result version: evaluate all seven inputs, await the delegate,
    /// then write.
    /// </summary>
    protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public AsyncObjectFunctionProxy_000F()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous action whose fifth parameter, T4, is the only object input; the other six are
/// unmanaged value inputs.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0010<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    /// <summary>
    /// T4 has no unmanaged constraint, which is why this position uses ObjectInput while its
    /// neighbours use ValueInput.
    /// </summary>
    public ObjectInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    /// <summary>
    /// Arg4 is still evaluated between Arg3 and Arg5, so evaluation follows parameter order
    /// whatever the kind of input.
    /// </summary>
    protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
/// <summary>
/// Function form of the previous layout: six value inputs, one object input at position four, and
/// an unmanaged result.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0010<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public readonly ValueOutput<TResult> Result;

    /// <summary>
    /// Evaluation and invocation match the action variant; the only addition is writing the
    /// returned value.
    /// </summary>
    protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // For example, with a delegate that sums the six ints plus the length of a string at
        // position four, inputs 1, 2, 3, 4, "ab", 5 and 6 give 21 + 2 = 23, and that value is
        // written here.
        Result.Write(value8, context);
    }

    /// <summary>
    /// As in the other function nodes, the output has to be built in the constructor because it is
    /// given this.
    /// </summary>
    public SyncValueFunctionProxy_0010()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
