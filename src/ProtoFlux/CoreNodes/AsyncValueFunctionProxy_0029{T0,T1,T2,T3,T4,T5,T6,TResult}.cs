/*
 * Exposes a seven-argument delegate returning Task<TResult> as a graph node whose result goes to a
 * value output, so TResult must be unmanaged. Execute evaluates Arg0 through Arg6 in order, awaits
 * the delegate, then writes its result to Result.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0029<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// ValueOutput fits because TResult is constrained to unmanaged; it is built in the constructor
	/// with this node as owner.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// An exception from the task skips the Result write that follows.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_0029()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
