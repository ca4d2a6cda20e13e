/*
 * Calls a four-argument function synchronously and writes its result to a ValueOutput; the
 * arguments are unconstrained ObjectInputs while TResult must be unmanaged.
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
public class SyncValueFunctionProxy_000F<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		// Evaluation order is Arg0, Arg1, Arg2, Arg3, so inputs with side effects run in that
		// order, all before the delegate.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_000F()
	{
		// The output is bound to this node at construction, before any Execute call can write to
		// it.
		Result = new ValueOutput<TResult>(this);
	}
}
