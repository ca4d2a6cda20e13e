/*
 * Exposes a seven-argument delegate that returns Task<TResult> as a node, where TResult is
 * unmanaged and is published on a value output. Execute evaluates Arg0 through Arg6 in order,
 * calls the delegate, awaits its task and writes Result. T0, T1, T3 and T4 are read through value
 * inputs; T2, T5 and T6 through object inputs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0064<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The constructor assigns Result once, with this node as its owner. It is a value output
	/// because TResult is unmanaged.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Result is written only after the awaited task completes. A faulted task skips the write.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, (ExecutionContext)context);
	}

	public AsyncValueFunctionProxy_0064()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
