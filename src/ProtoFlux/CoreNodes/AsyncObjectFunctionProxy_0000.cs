/*
 * Flow node that passes one unmanaged value argument to an asynchronous function and writes the
 * returned value to an object output once the task completes.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0000<T0, TResult> : DataModelAsyncMethodProxy<Func<T0, Task<TResult>>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		ObjectOutput<TResult> result = Result;
		// The argument is evaluated before the await; if the task faults, the exception is
		// rethrown here and the write is skipped.
		TResult value = await method(arg0);
		result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0000()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
