/*
 * Exposes a delegate taking four arguments and returning a Task as a graph node; Arg2 is a value
 * input because T2 is unmanaged, and the other three are object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_000B<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		// All four inputs are evaluated, Arg0 first, before the delegate runs, and Execute
		// finishes only when the returned task does.
		await method(arg0, arg1, arg2, arg3);
	}
}
