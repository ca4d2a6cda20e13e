/*
 * Wraps a five-argument asynchronous function as a node. The inputs are read and the delegate is
 * awaited, then the result is written to a value output, which the unmanaged constraint on TResult
 * permits. Arg2 and Arg3 use value inputs since their types are unmanaged, and the other three
 * arguments use object inputs.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0013<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Every input is evaluated before the call, in order 0 to 4, with each type's default passed
	/// as the second argument.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4);
		// Reached only when the task succeeds, so a faulted call leaves Result as it was.
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_0013()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
