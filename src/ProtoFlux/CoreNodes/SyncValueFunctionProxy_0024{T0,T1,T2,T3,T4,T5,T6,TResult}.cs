/*
 * Calls a seven-argument Func from a graph node and writes its return value to a value output,
 * which needs TResult to be unmanaged. Execute evaluates Arg0 through Arg6 in order with the
 * context, calls the delegate synchronously, and then writes the result. T0, T1, T3, T4 and T6 use
 * value inputs, while T2 and T5 use object inputs.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0024<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
    where T0: unmanaged
    where T1: unmanaged
    where T3: unmanaged
    where T4: unmanaged
    where T6: unmanaged
    where TResult: unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // This is reached only when the delegate returns normally, and an exception from the
        // delegate leaves Result unwritten.
        Result.Write(val, context);
    }

    public SyncValueFunctionProxy_0024()
    {
        // Result is readonly, so it is created here once, tied to this node.
        Result = new ValueOutput<TResult>(this);
    }
}
