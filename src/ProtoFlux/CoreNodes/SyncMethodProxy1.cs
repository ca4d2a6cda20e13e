/*
 * Synchronous graph nodes that call a delegate with eight parameters: one discards its outcome,
 * and two publish a return value through Result. Only T1 to T4 and T7 are constrained to
 * unmanaged, so slots 0, 5 and 6 are read as references. Each Execute evaluates Arg0 through Arg7
 * against the given context in order and calls the delegate directly with no await. For the
 * function forms, it then writes the return value to Result with that same context before
 * returning. The two function classes differ only in the TResult constraint: unmanaged results use
 * a ValueOutput, and others use an ObjectOutput.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronously invokes a delegate with 8 arguments (value inputs, with references at positions 0, 5 and 6).
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0061<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    /// <summary>
    /// T0 has no unmanaged constraint in this set, so the first slot is an ObjectInput, like Arg5
    /// and Arg6.
    /// </summary>
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ValueInput<T7> Arg7;

    /// <inheritdoc />
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        // All eight inputs are evaluated before the call, so any evaluation happens in slot order
        // and the delegate gets the values read here.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // Any exception from the delegate propagates out of Execute, since nothing here catches
        // it.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Synchronously invokes a delegate with 8 arguments (value inputs, with references at positions 0, 5 and 6) and an unmanaged result.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0061<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ValueInput<T7> Arg7;

    /// <summary>
    /// It is readonly and assigned in the constructor, so one output instance is reused by every
    /// call to Execute.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    /// <inheritdoc />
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
        TResult arg9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Written after the delegate returns, so an exception thrown by the delegate leaves Result
        // unwritten for this execution.
        Result.Write(arg9, context);
    }

    public SyncValueFunctionProxy_0061()
    {
        // Created in the constructor because it needs this, which field initializers cannot use.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronously invokes a delegate with 8 arguments (value inputs, with references at positions 0, 5 and 6) and a reference result.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0061<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ValueInput<T7> Arg7;

    /// <summary>
    /// ObjectOutput rather than ValueOutput because TResult carries no unmanaged constraint in this
    /// class.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    /// <inheritdoc />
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
        TResult arg9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(arg9, context);
    }

    public SyncObjectFunctionProxy_0061()
    {
        // Assigns the readonly Result here, since readonly fields can only be set during
        // construction.
        Result = new ObjectOutput<TResult>(this);
    }
}
