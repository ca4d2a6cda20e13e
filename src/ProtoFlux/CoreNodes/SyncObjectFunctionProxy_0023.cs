/*
 * Calls a seven-argument Func from a graph node and sends its return value to an object output.
 * Execute evaluates the inputs in order, invokes the delegate synchronously, and writes the result
 * into Result with the same context. T2, T3, T4 and T6 are unmanaged and use value inputs, while
 * T0, T1 and T5 use object inputs.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0023<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
    where T2: unmanaged
    where T3: unmanaged
    where T4: unmanaged
    where T6: unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public readonly ObjectOutput<TResult> Result;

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
        // This write happens only if the call returns normally, because an exception from the
        // delegate skips it.
        Result.Write(val, context);
    }

    public SyncObjectFunctionProxy_0023()
    {
        // Result is readonly, so it is created once here with this node passed in.
        Result = new ObjectOutput<TResult>(this);
    }
}
