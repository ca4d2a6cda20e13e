/*
 * Wraps a delegate that takes eight parameters and returns a Task as a graph node. The action form
 * only awaits the task. The two function forms await a Task<TResult> and publish its value. Each
 * Execute reads all eight inputs through the given context in order Arg0 to Arg7, invokes the
 * delegate and awaits it, and only then writes Result with the same context. The two function
 * classes differ only in whether TResult must be unmanaged, which picks a ValueOutput or an
 * ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Asynchronously invokes a delegate with 8 arguments (value inputs, with references at positions 5 and 6).
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0060<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    /// <summary>
    /// T5 and T6 carry no unmanaged constraint, so these two slots are ObjectInput fields while the
    /// rest are ValueInput.
    /// </summary>
    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ValueInput<T7> Arg7;

    /// <inheritdoc />
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        // Every input is read before the delegate runs, so the method receives values fixed at
        // this point, ahead of the first await.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // Awaiting here makes the task returned by Execute complete only after the delegate's task
        // does, and a fault in it surfaces from Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Asynchronously invokes a delegate with 8 arguments (value inputs, with references at positions 5 and 6) and an unmanaged result.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0060<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ValueInput<T7> Arg7;

    /// <summary>
    /// It is readonly, so it is set once in the constructor and the same output object serves every
    /// execution.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    /// <inheritdoc />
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
        // This line is reached only when the awaited task completes successfully; if the task
        // faults or is canceled, the await throws and nothing is written.
        Result.Write(val, context);
    }

    public AsyncValueFunctionProxy_0060()
    {
        // Built here rather than in a field initializer because it passes this, which an
        // initializer cannot reference.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Asynchronously invokes a delegate with 8 arguments (value inputs, with references at positions 5 and 6) and a reference result.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0060<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ValueInput<T7> Arg7;

    /// <summary>
    /// Same role as the value form's Result, but an ObjectOutput because TResult has no unmanaged
    /// constraint here.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    /// <inheritdoc />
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
        Result.Write(val, context);
    }

    public AsyncObjectFunctionProxy_0060()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
