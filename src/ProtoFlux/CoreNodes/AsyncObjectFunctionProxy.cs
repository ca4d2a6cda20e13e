/*
 * Flow node that awaits a parameterless asynchronous function and writes the returned value to an
 * object output.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy<TResult> : DataModelAsyncMethodProxy<Func<Task<TResult>>>
{
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<Task<TResult>> method, FenrefenEngineContext context)
	{
		ObjectOutput<TResult> result = Result;
		// If the task faults or is cancelled, the await rethrows and Result is not written.
		TResult value = await method();
		result.Write(value, context);
	}

	public AsyncObjectFunctionProxy()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
