/*
 * Defines graph nodes that each call a bound eight-argument delegate. Execute receives the
 * delegate from the DataModelMethodProxy or DataModelAsyncMethodProxy base, reads all eight inputs
 * from the execution context, and passes them in order. Function variants then write the return
 * value to a Result output for that same context. Parameters constrained to unmanaged are read
 * through ValueInput with default(T) as the extra Evaluate argument, and the rest through
 * ObjectInput. Sync variants wrap Action or Func, and async ones await a Task or Task<TResult>.
 * The _00A2 and _00A3 families differ only in whether T0 is a value or an object input.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Calls an Action with eight arguments and produces no output. T0, T2, T3, T4 and T6 are unmanaged
/// and come from value inputs, while T1, T5 and T7 come from object inputs.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_00A2<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
    where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    /// <summary>
    /// Arg0 through Arg7 map one-to-one, in order, onto the delegate's parameters. When changing
    /// one, keep the field's input kind in step with its type parameter's constraint, because
    /// ValueInput is used exactly for the unmanaged ones.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Evaluates all eight inputs first, in index order, and only then calls the method, so every
    /// argument reflects the context before the call. An exception from the method propagates out
    /// of Execute.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        // Value inputs get default(T) as the second Evaluate argument, for example 0 for an int or
        // false for a bool.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        // Object inputs are evaluated with no default argument, so any fallback for them is
        // decided inside ObjectInput.
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Function node whose result type is constrained to unmanaged, so the return value goes out
/// through a ValueOutput. SyncObjectFunctionProxy_00A2 has the same flow for unconstrained result
/// types.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_00A2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
    DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Readonly and created in the constructor with this node as owner, so the output exists before
    /// any Execute call writes to it.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_00A2()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        // If the method throws, the Result.Write on the next line is never reached.
        TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The result is written through the same context the inputs were read from, which ties it
        // to this execution.
        Result.Write(value9, context);
    }
}

/// <summary>
/// Same flow as SyncValueFunctionProxy_00A2, except TResult has no unmanaged constraint and the
/// result goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_00A2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
    DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_00A2()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // There is no null check here, so how a null result is handled is left to
        // ObjectOutput.Write.
        Result.Write(value9, context);
    }
}

/// <summary>
/// Async counterpart of SyncMethodProxy_00A2. The delegate returns a Task, and Execute completes
/// only when that Task does.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_00A2<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    /// <summary>
    /// All inputs are read synchronously before the first await, so they capture the context as it
    /// stood when execution began. A faulted Task rethrows at the await.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Awaits a Task&lt;TResult&gt; whose TResult is unmanaged and publishes the result on a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00A2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
    DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_00A2()
    {
        // Result is set up at construction, so it exists before the async Execute writes to it
        // after resuming.
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method,
        FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        // Result.Write runs only after the awaited Task completes successfully. A faulted or
        // canceled Task throws from the await, and nothing is written.
        TResult value9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value9, context);
    }
}

/// <summary>
/// Async variant with an object result. TResult is unconstrained and is written through an
/// ObjectOutput once the Task completes.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00A2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
    DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_00A2()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method,
        FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        // The ordering matches the value variant: all inputs are read before the delegate runs,
        // and the output write waits for the Task.
        TResult value9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value9, context);
    }
}

/// <summary>
/// Same as SyncMethodProxy_00A2, except T0 has no unmanaged constraint and is read from an
/// ObjectInput. Slots 1 to 7 keep the same input kinds.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_00A3<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
    where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    /// <summary>
    /// Because Arg0 is an ObjectInput here, its Evaluate call below passes no default, unlike Arg0
    /// in the _00A2 nodes.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        // Example trace: with T0 as a string and T2 as an int, arg0 comes from the object input
        // and arg2 from the value input with fallback 0. Both are then passed positionally to the
        // method.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Value-result function variant with T0 as an object input. TResult stays constrained to unmanaged
/// to match its ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_00A3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
    DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_00A3()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        // The return value is held only long enough to be written to Result in this same
        // execution.
        TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value9, context);
    }
}

/// <summary>
/// Object-result function variant with T0 as an object input. Here T0, T1, T5, T7 and TResult are
/// all unconstrained.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_00A3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
    DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    public readonly ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_00A3()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // As in the other function nodes, the write comes last, so it reflects the method's return
        // value and happens only if the method returned normally.
        Result.Write(value9, context);
    }
}
