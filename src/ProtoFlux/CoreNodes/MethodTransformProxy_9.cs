/*
 * Provides the same six-argument delegate nodes with a different split of input kinds: T0, T1 and
 * T2 are unconstrained and read through ObjectInput, while T3, T4 and T5 must be unmanaged and
 * read through ValueInput. A synchronous Action variant sits alongside value and object function
 * proxies and the async forms. Each Execute evaluates the six inputs in argument order and then
 * invokes the delegate. Function forms write the return value to Result, and async forms await the
 * task before that write.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous Action node with no output, so its whole effect is what the delegate does;
/// exceptions from the delegate or from any input propagate out of Execute.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0007<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        // Evaluation follows argument order, and if an earlier Evaluate throws, the later inputs
        // are not read. Example: for Action<string, object, object, int, int, float>, Arg0 to Arg2
        // go through ObjectInput and Arg3 to Arg5 through ValueInput, and all six values sit in
        // locals before the call.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // The call happens only after all six reads, so the delegate receives the values as they
        // were read at that point.
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Value-result function node: TResult is unmanaged and is exposed through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0007<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    /// <summary>
    /// Readonly, created once in the constructor with this node as its owner.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // Result is written only if the delegate returns normally; an exception skips the write.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }

    public SyncValueFunctionProxy_0007()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Object-result variant: TResult has no constraint and is written to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0007<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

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

    public SyncObjectFunctionProxy_0007()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async node for a delegate returning a Task with no value; it exposes no output.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0007<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        // These reads run synchronously before the await below, so input values are captured when
        // Execute starts.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // An exception from the awaited task surfaces here and ends Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Async value function node: it awaits Task&lt;TResult&gt; and then writes the unmanaged result.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0007<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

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
        // The write follows the await, so a faulted task skips it and its exception leaves Execute
        // instead.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }

    public AsyncValueFunctionProxy_0007()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async object function node: same flow as the value form, with an unconstrained TResult and an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0007<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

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

    public AsyncObjectFunctionProxy_0007()
    {
        // Readonly output bound to this node; the constructor is the only place it can be
        // assigned.
        Result = new ObjectOutput<TResult>(this);
    }
}
