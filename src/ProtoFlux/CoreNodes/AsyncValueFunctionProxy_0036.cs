/*
 * Wraps an awaitable six-argument delegate that yields an unmanaged result as a graph node: each
 * run reads six inputs from the context, awaits the delegate, then writes the result to a value
 * output. T0 and T3 are unmanaged and use value inputs, and the rest use object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false, null)]
public class AsyncValueFunctionProxy_0036<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Runs only after the awaited task succeeds, so a faulted delegate leaves Result
		// unwritten.
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_0036()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
