/*
 * Flow node that evaluates one argument of any type through an object input, calls the referenced
 * function with it and writes the result to an object output.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0001<T0, TResult> : DataModelMethodProxy<Func<T0, TResult>>
{
	public ObjectInput<T0> Arg0;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		// If this call throws, the write below is skipped and Result keeps its previous state.
		TResult value = method(arg0);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0001()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
