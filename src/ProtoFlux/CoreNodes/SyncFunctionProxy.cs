/*
 * Synchronous counterparts of the async function proxies. Each class wraps an eight-argument Func,
 * evaluates Arg0 to Arg7 from the context, calls the delegate and writes its return value to
 * Result before Execute returns. Ports follow the type constraints: the unmanaged T0, T2, T3 and
 * T7 use ValueInput, while T1, T4, T5 and T6 use ObjectInput. The Value variant needs an unmanaged
 * TResult such as float for its ValueOutput. The Object variant accepts any TResult, such as
 * string, and uses ObjectOutput.
 */
using System;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0072<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ValueInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
    public global::ProtoFlux.Core.ValueInput<T7> Arg7;
    /// <summary>
    /// Readonly and set once in the constructor with this node as owner; the Arg fields are not
    /// assigned in this class.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_0072()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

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
        // Called only after all eight inputs have been evaluated in declared order. An exception
        // from the delegate leaves Result unwritten.
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(val, context);
    }
}

[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0072<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ValueInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
    public global::ProtoFlux.Core.ValueInput<T7> Arg7;
    /// <summary>
    /// TResult is unconstrained here, so the result goes through an ObjectOutput.
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_0072()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }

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
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Written in the same synchronous step as the call, using the context the inputs were read
        // from.
        Result.Write(val, context);
    }
}
