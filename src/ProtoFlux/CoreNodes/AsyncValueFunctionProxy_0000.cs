/*
 * Flow node that passes one unmanaged argument to an asynchronous function returning an unmanaged
 * type and writes the result to a value output.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0000<T0, TResult> : DataModelAsyncMethodProxy<Func<T0, Task<TResult>>> where T0 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		ValueOutput<TResult> result = Result;
		// The argument is already evaluated here; if the task fails, the await rethrows and the
		// write below never happens.
		TResult value = await method(arg0);
		result.Write(value, context);
	}

	public AsyncValueFunctionProxy_0000()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
