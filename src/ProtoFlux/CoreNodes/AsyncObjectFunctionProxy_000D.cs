/*
 * Runs an awaitable four-argument function as a graph node and publishes its result: the inputs
 * are evaluated, the returned task is awaited, and the value is written to Result with the same
 * context.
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
public class AsyncObjectFunctionProxy_000D<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T1 : unmanaged
{
	/// <summary>
	/// Result is readonly and assigned in the constructor; it is an ObjectOutput because TResult
	/// has no unmanaged constraint.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_000D()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
