/*
 * Awaits a four-argument function whose arguments and result are all of unconstrained type, so
 * each input is an ObjectInput and the result goes out through an ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Nodes.Core;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000F<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>>
{
	public readonly ObjectOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		// The write happens only after the awaited task completes, and it uses the same context
		// the inputs were evaluated with.
		TResult value = await method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_000F()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
