/*
 * Exposes a seven-argument delegate that returns a plain Task as a flux node. Execute reads Arg0
 * through Arg6 in order, passing each type's default as the second argument to Evaluate, then
 * awaits the delegate with those values. Arg2 and Arg3 are ValueInputs because their type
 * parameters are constrained to unmanaged, and the other five are ObjectInputs. The node has no
 * output.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0073<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task>>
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

	protected override async Task Execute(
		System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task> method,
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
		// Awaiting here means a faulted task rethrows its exception out of Execute, so the node
		// does not finish normally.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}

	public AsyncMethodProxy_0073()
	{
	}
}
