/*
 * Wraps a four-argument delegate returning a Task as a node; only Arg1 is a value input, matching
 * the unmanaged constraint on T1, and Arg0, Arg2 and Arg3 are object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_000D<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T1 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		// The inputs are evaluated in order before this call, and awaiting keeps Execute pending
		// until the delegate's task finishes.
		await method(arg0, arg1, arg2, arg3);
	}
}
