/*
 * Evaluates seven inputs, calls a synchronous function with them, and writes the unmanaged return
 * value to a value output. Reads go strictly from Arg0 to Arg6 before the call, so the delegate
 * never starts with partial arguments. T1, T4 and T5 arrive through ObjectInput; the rest are
 * unmanaged.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0032<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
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
        // The write happens only after a normal return, in the context the inputs were read from.
        Result.Write(val, context);
    }

	public SyncValueFunctionProxy_0032()
    {
        // Creating a ValueOutput depends on the TResult : unmanaged constraint, and a readonly
        // field allows only this spot.
        Result = new ValueOutput<TResult>(this);
    }
}
