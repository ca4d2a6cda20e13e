/*
 * Calls a three-argument asynchronous function from a graph node and publishes its result. The
 * three unmanaged-typed inputs are evaluated, the returned task is awaited, and the result goes to
 * an object output.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0000<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0000()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		TResult val4 = await method(arg0, arg1, arg2);
		// This runs only after the task completes; if the task faults, the exception escapes and
		// no result is written.
		Result.Write(val4, context);
	}
}
