/*
 * Wraps a four-argument delegate returning Task<TResult> as a node: Arg2 is a value input because
 * T2 is unmanaged, and the awaited result is written to an object output.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_000B<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = await method(arg0, arg1, arg2, arg3);
		// This line runs only after the task completes successfully; a faulted task throws at the
		// await above, so Result is not written.
		Result.Write(value, (ExecutionContext)(object)context);
	}

	public AsyncObjectFunctionProxy_000B()
	{
		// Result is readonly, so it must be created here; the node passes itself as the owner of
		// the output.
		Result = new ObjectOutput<TResult>((Node)(object)this);
	}
}
