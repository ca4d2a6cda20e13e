/*
 * Turns an eight-argument delegate into a graph node in six forms: synchronous Action and Func
 * proxies and their Task-returning async counterparts, each with one method form that has no
 * output and two function forms. Every Execute evaluates Arg0 through Arg7 from the context in
 * that order, invokes the delegate and, in the function forms, writes the returned or awaited
 * value to Result. T0, T1, T2, T4 and T7 carry the unmanaged constraint and are read through value
 * inputs, while T3, T5 and T6 are read through object inputs. A function form uses a ValueOutput
 * when TResult is unmanaged and an ObjectOutput otherwise.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous form: the Action returns nothing, so Execute ends as soon as the call returns and
/// there is no Result to write.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0068<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    /// <summary>
    /// ValueInput fields go with the unmanaged-constrained parameters and ObjectInput fields with
    /// the rest, so changing one of these constraints means revisiting the matching field.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// The arguments are read into locals left to right before the call, so each input is evaluated
    /// once per execution even if the delegate ignores it.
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
        // An exception from the delegate is not caught here and leaves Execute.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Shares the display name "Function Proxy" with the object variant; this one requires an unmanaged
/// TResult so it can expose a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0068<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_0068()
    {
        // Built once per instance; readonly, so it cannot be replaced after construction.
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
        TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Reached only after the delegate returns; if it throws, Write is skipped.
        Result.Write(value9, context);
    }
}

/// <summary>
/// Counterpart for a TResult without the unmanaged constraint, so reference results, null among
/// them, go out through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0068<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_0068()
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
        TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value9, context);
    }
}

/// <summary>
/// Async method form: execution passes the await only once the returned Task completes, and a
/// faulted Task rethrows at that point.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0068<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// The inputs are read before the await, so they reflect the context as it stood when Execute
    /// started, not when the Task finishes.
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
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0068<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0068()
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
        TResult value9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Reached only once the awaited Task completes with a value, so the output is not set
        // while the call is still pending.
        Result.Write(value9, context);
    }
}

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0068<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0068()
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
        TResult value9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Same order as the value variant: the await finishes first, then the value, which may be
        // null, goes to the object output.
        Result.Write(value9, context);
    }
}
