using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous seven-argument function with the same argument pattern as SyncMethodProxy_0033. The
/// unmanaged result feeds a value output.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0033<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        // Inputs are read in declared order, all before the call.
        T0 argValue0 = Arg0.Evaluate(context);
        T1 argValue1 = Arg1.Evaluate(context);
        T2 argValue2 = Arg2.Evaluate(context);
        T3 argValue3 = Arg3.Evaluate(context);
        T4 argValue4 = Arg4.Evaluate(context);
        T5 argValue5 = Arg5.Evaluate(context);
        T6 argValue6 = Arg6.Evaluate(context);
        // There is no await, so the value is written immediately. If the method throws, nothing is
        // written.
        TResult val = method(argValue0, argValue1, argValue2, argValue3, argValue4, argValue5, argValue6);
        Result.Write(val, context);
    }

	public SyncValueFunctionProxy_0033()
    {
        // Result is readonly and bound to this node here.
        Result = new ValueOutput<TResult>(this);
    }
}
