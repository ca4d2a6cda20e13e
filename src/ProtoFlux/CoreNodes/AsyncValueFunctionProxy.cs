/*
 * Flow node that awaits a parameterless asynchronous function returning an unmanaged type and
 * writes the result to a value output.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy<TResult> : DataModelAsyncMethodProxy<Func<Task<TResult>>> where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<Task<TResult>> method, FenrefenEngineContext context)
	{
		ValueOutput<TResult> result = Result;
		// If the task faults or is cancelled, the await rethrows here and Result stays unwritten.
		TResult value = await method();
		result.Write(value, context);
	}

	public AsyncValueFunctionProxy()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
