/*
 * Calls a four-argument function synchronously and writes its return value to an ObjectOutput,
 * reading the unmanaged first argument through a ValueInput and the others through ObjectInput.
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
public class SyncObjectFunctionProxy_000E<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged
{
	public readonly ObjectOutput<TResult> Result;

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
		// No await separates the call from the write, so Result is set within the same Execute
		// call that evaluated the inputs.
		TResult value = method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_000E()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
