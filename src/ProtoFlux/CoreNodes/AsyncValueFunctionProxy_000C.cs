/*
 * Wraps a four-argument delegate returning Task<TResult> as a node. Arg0 and Arg1 are value inputs
 * and the result goes to a value output, matching the unmanaged constraints on T0, T1 and TResult.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_000C<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = await method(arg0, arg1, arg2, arg3);
		// The write waits for the task to complete; a faulted task throws at the await above, so
		// no value is written.
		Result.Write(value, (ExecutionContext)(object)context);
	}

	public AsyncValueFunctionProxy_000C()
	{
		// Since Result is readonly, it is created here, with this node passed in as the owner of
		// the output.
		Result = new ValueOutput<TResult>((Node)(object)this);
	}
}
