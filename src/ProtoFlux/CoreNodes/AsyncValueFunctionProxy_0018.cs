/*
 * Exposes a seven-argument delegate that returns Task<TResult> as an async node whose unmanaged
 * result leaves through a value output. Type parameters constrained to unmanaged are read through
 * value inputs, while the unconstrained T3 and T4 use object inputs.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0018<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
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
		// All seven inputs are read before the delegate runs, and a faulted or canceled task
		// throws here and skips the write.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_0018()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
