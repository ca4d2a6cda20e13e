/*
 * Synchronous graph nodes that call a delegate with eight parameters, whose slots 0 to 4 and 7 are
 * unmanaged values and slots 5 and 6 are unconstrained references. Execute reads Arg0 to Arg7 in
 * order from the given context and invokes the delegate immediately. In the two function forms, it
 * then writes the return value to Result using the same context. The action form has no output.
 * The function forms differ only in whether TResult is unmanaged, which selects a ValueOutput or
 * an ObjectOutput.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronously invokes a delegate with 8 arguments (value inputs, with references at positions 5 and 6).
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0060<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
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
    /// These are the only two inputs typed ObjectInput, matching the absence of an unmanaged
    /// constraint on T5 and T6.
    /// </summary>
    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ValueInput<T7> Arg7;

    /// <inheritdoc />
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        // Every input is read into a local before the call, so the delegate receives values taken
        // at this point, in slot order.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // No return value is kept, and an exception from the delegate propagates out of Execute.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Synchronously invokes a delegate with 8 arguments (value inputs, with references at positions 5 and 6) and an unmanaged result.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0060<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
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
    /// Set once in the constructor and shared across executions; each call writes the latest return
    /// value through the context.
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
        // This line is reached only if the delegate returns normally, so a thrown exception skips
        // this write.
        Result.Write(arg9, context);
    }

    public SyncValueFunctionProxy_0060()
    {
        // Constructed here because it takes this, which a field initializer cannot reference, and
        // readonly allows assignment only during construction.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronously invokes a delegate with 8 arguments (value inputs, with references at positions 5 and 6) and a reference result.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0060<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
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
    /// Reference-typed counterpart of the value form's Result, used because TResult is not
    /// constrained to unmanaged.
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

    public SyncObjectFunctionProxy_0060()
    {
        // Same pattern as the value form: the readonly output is bound to this node at
        // construction.
        Result = new ObjectOutput<TResult>(this);
    }
}
