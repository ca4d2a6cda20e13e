/*
 * Awaits a four-argument function with unconstrained argument types and an unmanaged result, and
 * writes that value to a ValueOutput after the task completes.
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
public class AsyncValueFunctionProxy_000F<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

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
		// An exception from the delegate or its task propagates out of Execute and skips the write
		// below.
		TResult value = await method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_000F()
	{
		// The readonly output is created for each node instance, with the node passed to it.
		Result = new ValueOutput<TResult>(this);
	}
}
