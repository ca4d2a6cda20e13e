/*
 * Calls a three-argument Func whose return type is unmanaged, so Result is a ValueOutput; Arg0 is
 * an object input, and Arg1 and Arg2 are value inputs, all read in order before the call.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0001<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>> where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0001()
	{
		// Created in the constructor because the output takes this node as its owner, which a
		// field initializer cannot pass.
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		// Result is written only if the method returns without throwing.
		TResult val4 = method(arg0, arg1, arg2);
		Result.Write(val4, context);
	}
}
