/*
 * Awaits a four-argument function that returns an unmanaged TResult and writes it to a
 * ValueOutput; only the second argument is unmanaged, so only it is read through a ValueInput.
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
public class AsyncValueFunctionProxy_000D<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T1 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// ValueOutput matches the unmanaged constraint on TResult, the same pairing used for the
	/// ValueInput on Arg1.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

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
		// Example: a delegate whose task resolves to the int 5 makes the next line write 5 to
		// Result for this context once the await completes.
		TResult value = await method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_000D()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
