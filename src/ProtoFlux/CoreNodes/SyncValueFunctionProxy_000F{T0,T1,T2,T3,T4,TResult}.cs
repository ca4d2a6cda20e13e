/*
 * Wraps a five-argument synchronous function with an unmanaged result as a node: Execute evaluates
 * the inputs in order, calls the function and writes its value to Result. Only T4 and TResult are
 * unmanaged, so Arg4 is the sole value input and Result is a value output.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_000F<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult value = method(arg0, arg1, arg2, arg3, arg4);
		// Skipped if the function throws, leaving Result unwritten by this call.
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_000F()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
