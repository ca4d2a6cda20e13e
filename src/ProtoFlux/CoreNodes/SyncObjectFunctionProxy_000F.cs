/*
 * Calls a four-argument function whose types are all unconstrained, synchronously, and passes its
 * return value to the Result output.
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
public class SyncObjectFunctionProxy_000F<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>>
{
	public readonly ObjectOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		// A null TResult from the delegate is passed to Write unchanged, because nothing here
		// checks it.
		TResult value = method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_000F()
	{
		// Result must be assigned here because the field is readonly.
		Result = new ObjectOutput<TResult>(this);
	}
}
