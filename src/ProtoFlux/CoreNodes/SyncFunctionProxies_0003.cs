/*
 * Wraps a synchronous six-argument function as a node in two forms. The value-result form requires
 * an unmanaged TResult and writes to a ValueOutput, while the object-result form has no such
 * constraint and writes to an ObjectOutput. Both take Arg0 and Arg1 through ObjectInput and Arg2
 * to Arg5 through ValueInput, following which type parameters are unmanaged. Execute evaluates the
 * inputs left to right, calls the delegate and writes its return value.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0003<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        // If the delegate throws, Write is never reached and no new result is stored.
        Result.Write(method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context)), context);
    }

    public SyncValueFunctionProxy_0003()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0003<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    /// <summary>
    /// Created once in the constructor with this node passed in, and readonly keeps it from being
    /// replaced later.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        Result.Write(method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context)), context);
    }

    public SyncObjectFunctionProxy_0003()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
