/*
 * Node that reads five inputs, awaits the Task<TResult> returned by the delegate the base class
 * passes to Execute, and writes the result to an object output. T1 and T3 must be unmanaged and
 * are read through ValueInput, while T0, T2 and T4 are read through ObjectInput.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.Undo;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0015<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Readonly, so the constructor is the only place it can be assigned.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Arg0 to Arg4 are evaluated in order, each with default(T) as the second argument. Result is
	/// written only after the task completes, so a faulted task leaves it unwritten.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_0015()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
