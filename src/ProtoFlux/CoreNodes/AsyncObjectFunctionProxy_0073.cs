/*
 * Exposes a seven-argument delegate returning Task<TResult> as a flux node with one object output.
 * Execute evaluates Arg0 through Arg6 in that order, awaits the delegate, and writes the awaited
 * value to Result. Only Arg2 and Arg3 are ValueInputs, matching their unmanaged constraints, and
 * every other argument is an ObjectInput.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0073<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
	where T2 : unmanaged
	where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(
		System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method,
		FenrefenEngineContext context
	)
	{
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		TResult value2 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// This write runs only after the awaited task completes. A faulted task rethrows before
		// this line, so Result keeps whatever it held before.
		Result.Write(value2, (ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_0073()
	{
		// Result is readonly, so it must be created here, tied to this node.
		Result = new ObjectOutput<TResult>(this);
	}
}
