/*
 * These are synchronous counterparts of the 006E async nodes. Each wraps a seven-argument Action
 * or Func, evaluates Arg0 through Arg6 from the context in order, and calls the delegate directly
 * with no await. The Func variants write the return value to Result before Execute returns. Arg0
 * and Arg4 are value inputs because T0 and T4 must be unmanaged. The value function variant also
 * needs an unmanaged TResult for its ValueOutput, while the object variant accepts any TResult.
 */
using System;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// This class wraps an Action, so it has no Result field and writes nothing after the call.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_006E<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6>>
    where T0 : unmanaged
    where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        // The call has no await and no try, so any exception from the delegate leaves Execute
        // directly.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_006E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
    where T0 : unmanaged
    where T4 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        // The Write follows this call directly with no await, unlike the 006E async function
        // nodes, which write only after their task completes.
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    public SyncValueFunctionProxy_006E()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Its inputs match the value variant above; only the output kind differs, an ObjectOutput for an
/// unconstrained TResult.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_006E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
    where T0 : unmanaged
    where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    /// <summary>
    /// Result is readonly and is bound to this node here, before any Execute can write to it.
    /// </summary>
    public SyncObjectFunctionProxy_006E()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
