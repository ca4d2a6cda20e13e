/*
 * Adapts delegates of eight parameters into graph nodes whose inputs feed the call and whose
 * output, if any, carries its return value. Each class pairs a delegate shape (Action, Func, or a
 * Func returning Task or Task<TResult>) with a base proxy type that hands it the delegate and an
 * execution context. Execute reads Arg0 through Arg7 in index order from that context, invokes the
 * delegate, and for function nodes writes the returned value to Result. Parameters constrained to
 * unmanaged are wired as ValueInput and the rest as ObjectInput, so the _00C3 and _00C4 classes
 * differ only in which argument positions carry value inputs. A result constrained to unmanaged
 * goes to a ValueOutput, otherwise to an ObjectOutput.
 */
using System;
using ProtoFlux.Core;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous method node with no output, where arguments 2 to 5 are unmanaged value inputs and
/// arguments 0, 1, 6 and 7 are object inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00C3<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    /// <summary>
    /// T0 has no constraint, so it must use ObjectInput; giving it a ValueInput would need an
    /// unmanaged constraint added to the class.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    /// <summary>
    /// The ValueInput fields for Arg2 to Arg5 depend on the matching where T : unmanaged clauses,
    /// so the field kind and the constraint list must change together.
    /// </summary>
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Evaluates all eight inputs against the same context before the call, so every argument is
    /// read before the delegate runs, and any side effect of an earlier evaluation is seen by later
    /// ones.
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
        // Nothing is written afterwards, so the only effect of this node is whatever the delegate
        // does; an exception from it reaches the caller of Execute.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Synchronous function node whose result type is unmanaged and is therefore exposed through a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00C3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Readonly and assigned only in the constructor, so the output slot exists for the whole life
    /// of the node.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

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
        // Result is written only once the delegate returns; if it throws, the write below is
        // skipped and the output keeps whatever it held before.
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }

    /// <summary>
    /// Creates the output with this node as owner, which links the slot to the node before any
    /// Execute call can write to it.
    /// </summary>
    public SyncValueFunctionProxy_00C3()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same layout as the value variant, but TResult is unconstrained, so the result goes through an
/// ObjectOutput and can be a reference type.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00C3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;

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
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }

    public SyncObjectFunctionProxy_00C3()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Asynchronous method node that awaits the Task returned by the delegate and produces no output;
/// it derives from the async proxy base rather than the synchronous one.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00C3<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    /// <summary>
    /// All inputs are evaluated synchronously before the first await, so their values are fixed at
    /// the moment execution starts, not when the Task completes.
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
        // Awaiting lets a fault in the returned Task surface from this Execute call instead of
        // being dropped.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Asynchronous function node with an unmanaged result, written to a ValueOutput after the awaited
/// Task completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00C3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;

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
        // The write happens after the await, so the output changes only once the Task finishes
        // successfully; a faulted or cancelled Task leaves Result untouched.
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }

    public AsyncValueFunctionProxy_00C3()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Asynchronous function node with an unconstrained result, so the awaited value is delivered
/// through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00C3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;

    /// <summary>
    /// Same order as the value variant: eight input reads, one await, then a single write to
    /// Result.
    /// </summary>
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
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }

    public AsyncObjectFunctionProxy_00C3()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous method node with a different layout from _00C3, where arguments 0, 1, 3, 4 and 5 are
/// unmanaged value inputs and arguments 2, 6 and 7 are object inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00C4<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    /// <summary>
    /// Arg0 and Arg1 are value inputs here, matching the unmanaged constraints on T0 and T1.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    /// <summary>
    /// T2 has no constraint in this layout, so Arg2 is an object input, the reverse of the _00C3
    /// classes.
    /// </summary>
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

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
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Synchronous function node in the _00C4 layout with an unmanaged result written to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00C4<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;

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
        // The return value is written straight after the call, in the same Execute, so downstream
        // reads in this context see the new value.
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }

    public SyncValueFunctionProxy_00C4()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous function node in the _00C4 layout whose unconstrained result is exposed through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00C4<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;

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
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }

    /// <summary>
    /// Like the other function nodes, the output must be created here because the field is readonly
    /// and cannot be assigned later.
    /// </summary>
    public SyncObjectFunctionProxy_00C4()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
