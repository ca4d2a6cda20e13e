/*
 * Calls a four-argument function synchronously and writes its unmanaged result to a ValueOutput;
 * only the first argument is unmanaged, so only it is read through a ValueInput.
 */
using System;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Nodes.Core;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_000E<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3);
		// Example: a delegate that adds 2 to an int Arg0 of 3 returns 5, which is written to
		// Result in this context.
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_000E()
	{
		// Created once per instance; the Result field never changes afterward, only the values
		// written to it do.
		Result = new ValueOutput<TResult>(this);
	}
}
