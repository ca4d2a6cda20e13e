/*
 * Flow node that reads one argument of any type through an object input, calls the referenced
 * function and writes its unmanaged result to a value output.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0001<T0, TResult> : DataModelMethodProxy<Func<T0, TResult>> where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		// If this call throws, the write below is skipped and Result keeps its previous state.
		TResult value = method(arg0);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0001()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
