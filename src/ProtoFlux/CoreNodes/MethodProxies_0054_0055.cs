/*
 * Wraps a delegate with eight parameters as a graph node. Each Execute reads the inputs Arg0 to
 * Arg7 in order from the given context, calls the delegate with them and, for functions, writes
 * the return value to Result through the same context. A parameter constrained unmanaged is read
 * through a ValueInput and an unconstrained one through an ObjectInput. The 0054 classes read T0
 * and T1 as values, while the 0055 classes read T0 as an object and otherwise match. The six 0054
 * classes cover sync and async forms with no result, a value result or an object result, and the
 * three 0055 classes cover only the sync forms.
 */
#pragma warning disable
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Action wrapper for the 0054 layout. It has no Result, so running it produces only the delegate's
/// own side effects.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0054<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    /// <summary>
    /// T0, T1, T3, T5 and T7 are constrained unmanaged and come through ValueInput fields. T2, T4
    /// and T6 have no constraint and come through ObjectInput fields, so from Arg2 onwards the two
    /// kinds alternate.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        // Each input is evaluated with default(T) as its second argument. That value is
        // zero-filled for an unmanaged type and null for a reference type in an object slot.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // The delegate runs only after all eight inputs have been read, so any side effects of
        // evaluating them finish first. Invoking a null delegate here throws
        // NullReferenceException.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Takes the same inputs as the action form, but the wrapped Func returns TResult. TResult is
/// constrained unmanaged, so the result leaves through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0054<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// This field is readonly, so it can be assigned only in the constructor below, which creates
    /// it once per node.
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
        // The result is held in a local until it is written, and nothing is written if the
        // delegate throws.
        TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The double cast through object lets the compiler accept the conversion whatever the
        // static relation between the two context types. At run time it throws
        // InvalidCastException if the context is not an ExecutionContext.
        Result.Write(tResult, (ExecutionContext)(object)context);
    }

    public SyncValueFunctionProxy_0054()
    {
        // Passing this node to the output constructor ties the output to its owner. It uses the
        // same cast through object as the context conversion, here to Node.
        Result = new ValueOutput<TResult>((Node)(object)this);
    }
}

/// <summary>
/// Counterpart of the value function proxy for a TResult without the unmanaged constraint, such as
/// a class type. The result is exposed through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0054<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    /// <summary>
    /// Readonly like the value form and created in this class's constructor. It may receive null
    /// when TResult is a reference type.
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
        TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The return value, including null, is passed to Write as it is. This method does no
        // checking of its own.
        Result.Write(tResult, (ExecutionContext)(object)context);
    }

    public SyncObjectFunctionProxy_0054()
    {
        Result = new ObjectOutput<TResult>((Node)(object)this);
    }
}

/// <summary>
/// Async form for delegates that return a plain Task. It derives from DataModelAsyncMethodProxy,
/// whose Execute returns a Task instead of void.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0054<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        // All inputs are read synchronously before the first await, so they reflect the context at
        // the moment Execute starts.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // The task returned by Execute completes when the delegate's task completes. A faulted or
        // cancelled task rethrows at this await.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Async function with an unmanaged TResult. It awaits the delegate's Task&lt;TResult&gt; and
/// writes the unwrapped value to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0054<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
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
        // Awaiting unwraps the Task<TResult>. If the delegate returns a null task, this await
        // throws NullReferenceException.
        TResult tResult = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Runs only after the awaited task has completed successfully. If the task faults or is
        // cancelled, the await throws and this Write is skipped.
        Result.Write(tResult, (ExecutionContext)(object)context);
    }

    public AsyncValueFunctionProxy_0054()
    {
        Result = new ValueOutput<TResult>((Node)(object)this);
    }
}

/// <summary>
/// Async function whose TResult has no constraint and may be a reference type, so the awaited
/// result goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0054<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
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
        TResult tResult = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Runs after the await, using the same context that was passed to Execute before it
        // suspended.
        Result.Write(tResult, (ExecutionContext)(object)context);
    }

    public AsyncObjectFunctionProxy_0054()
    {
        // Creates the object output at construction, so Result is ready before any Execute call.
        Result = new ObjectOutput<TResult>((Node)(object)this);
    }
}

/// <summary>
/// Action wrapper for the 0055 layout. It matches the 0054 action except that T0 is unconstrained
/// and read through an ObjectInput, so Arg0 may evaluate to null.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0055<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    /// <summary>
    /// Arg0 is the only input whose kind differs between the two groups. Arg1 to Arg7 match the
    /// 0054 classes field for field.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        // The default for an unconstrained T0 is null for reference types and zero-filled for
        // value types.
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
/// 0055 function with an unmanaged TResult, exposed through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0055<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;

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
        TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Writes only after the delegate returns normally, using the same cast through object to
        // ExecutionContext as the other classes.
        Result.Write(tResult, (ExecutionContext)(object)context);
    }

    public SyncValueFunctionProxy_0055()
    {
        Result = new ValueOutput<TResult>((Node)(object)this);
    }
}

/// <summary>
/// 0055 function with an unconstrained TResult, exposed through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0055<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ValueInput<T7> Arg7;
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
        TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The written value can be null when TResult is a reference type.
        Result.Write(tResult, (ExecutionContext)(object)context);
    }

    public SyncObjectFunctionProxy_0055()
    {
        // The output is bound to this node in the constructor, as in the other classes, since
        // Result is readonly.
        Result = new ObjectOutput<TResult>((Node)(object)this);
    }
}

#pragma warning restore
