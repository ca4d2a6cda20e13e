/*
 * Runs an eight-argument function that returns an unmanaged value as a graph node, with no async
 * step. Execute evaluates Arg0 to Arg7 in order against one context, calls the delegate, and
 * writes the value to Result in the same context. T2, T6 and T7 use ValueInput, and the other
 * arguments use ObjectInput. The TResult constraint to unmanaged makes Result a ValueOutput.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_003B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
    where T2 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // If the delegate throws, this line is never reached, and Result keeps whatever it held
        // before.
        Result.Write(result, context);
    }

    public SyncValueFunctionProxy_003B()
    {
        // Result is readonly, so it is created once in the constructor, with this node passed in.
        this.Result = new ValueOutput<TResult>(this);
    }
}
