/*
 * Wraps eight-argument delegates as graph nodes. Each class reads its eight inputs against the
 * execution context, calls the delegate passed to Execute and, in the function variants, writes
 * the return value to a Result output. Two argument shapes appear, differing in which parameters
 * are unmanaged (read through ValueInput) and which are unconstrained (read through ObjectInput).
 * The first shape has only async variants here; the second has sync and async ones. Value and
 * object function variants differ only in whether TResult must be unmanaged and goes to a
 * ValueOutput, or is unconstrained and goes to an ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Async action over the first shape. T0, T1 and T6 are unconstrained and read as objects, while T2
/// to T5 and T7 must be unmanaged and are read as values. Nothing is written, and the node's work
/// for a run ends when the returned Task completes.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0043<T0, T1, T2, T3, T4, T5, T6, T7>
    : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
    where T5 : unmanaged where T7 : unmanaged
{
    /// <summary>
    /// The input kind follows the type constraint: each unmanaged parameter has a ValueInput and
    /// each unconstrained one an ObjectInput, so a constraint and its field type have to be changed
    /// together.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Each input is evaluated exactly once, in order Arg0 to Arg7, before the delegate runs, so
    /// the call receives the values as they were read at that moment.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // If the returned Task faults, the await rethrows the exception here, so the failure
        // propagates out of Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Async function whose TResult is unmanaged, so its result goes to a ValueOutput. It shares its
/// node name with the object variant below. Example: a delegate returning Task&lt;float&gt; fits
/// here, while one returning Task&lt;string&gt; fails the unmanaged constraint and has to use
/// AsyncObjectFunctionProxy_0043.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0043<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
    : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
    where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Readonly, so it can only be assigned in the constructor, where it is created with this node
    /// as its owner.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0043()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // The await must finish before the write. A faulted or cancelled Task throws here, so
        // Result is not written on that run.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

/// <summary>
/// Object-result counterpart of the class above. TResult has no constraint and is written through
/// an ObjectOutput; Execute otherwise follows the same steps.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0043<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
    : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
    where T5 : unmanaged where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Created in the constructor like the value output, but typed for any TResult, including
    /// reference types.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0043()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

/// <summary>
/// Synchronous action over the second shape. T2 and T6 are unconstrained object inputs, and the
/// other six parameters must be unmanaged values. The delegate runs inline inside Execute, and
/// nothing is written afterwards.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0044<T0, T1, T2, T3, T4, T5, T6, T7>
    : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
    where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    /// <summary>
    /// Arg0 and Arg1 are value inputs here, unlike the first shape, where the same positions are
    /// object inputs.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// All eight reads finish before the call. Any exception the delegate throws propagates
    /// straight out of Execute.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Synchronous function with an unmanaged result. Worked case: with type arguments int, float,
/// string, bool, byte, long, object, double and int, Arg2 reads a string and Arg6 an object, the
/// other six read values, and the int return value is written to Result.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0044<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
    : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Assigned once in the constructor. Because TResult is unmanaged, a ValueOutput is used rather
    /// than an ObjectOutput.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_0044()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // The write comes right after the call. If the delegate throws, the write is skipped for
        // that run.
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

/// <summary>
/// Same steps as the value function, but TResult is unconstrained and written through an
/// ObjectOutput, so reference-typed results such as strings go through this class.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0044<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
    : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Readonly output built in the constructor with this node as owner.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_0044()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // The return value is taken as given, with no check, and passed directly to Result.Write.
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

/// <summary>
/// Async action over the second shape. It awaits the delegate's Task and writes nothing, so
/// completion of the Task marks the end of the node's work.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0044<T0, T1, T2, T3, T4, T5, T6, T7>
    : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    /// <summary>
    /// Value inputs cover the six unmanaged parameters, and Arg2 and Arg6 below are the object
    /// inputs.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // A faulted Task rethrows at this await and propagates out of Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Async function over the second shape with an unmanaged TResult. All inputs are read before the
/// call, and Result is written only after the Task yields its value.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0044<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
    : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0044()
    {
        Result = new ValueOutput<TResult>(this);
    }

    /// <summary>
    /// The eight reads happen synchronously, before the delegate is called and before the first
    /// await.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // If the Task faults or is cancelled, the await throws and the write below does not run.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}

/// <summary>
/// Async function over the second shape for results with no unmanaged constraint; these are written
/// through an ObjectOutput after the await.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0044<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
    : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Assigned in the constructor, and written only after the awaited call succeeds.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0044()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // The await must complete before Result is written, so the value written is the finished
        // Task's result rather than the Task itself.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}
