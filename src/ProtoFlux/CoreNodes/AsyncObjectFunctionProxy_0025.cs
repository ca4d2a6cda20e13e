/*
 * Runs an awaited six-argument function whose first argument comes through an object input.
 * Execute evaluates Arg0 to Arg5 against the context, awaits the delegate and writes its result to
 * the Result object output. T1, T3 and T4 are unmanaged value inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0025<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
	where T1 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// The result is written with the same context the inputs were read from, and only after
		// the task completes.
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_0025()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
