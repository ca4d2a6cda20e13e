/*
 * Wraps a five-argument asynchronous method with no result as a node. Execute reads the inputs and
 * then awaits the base-supplied delegate. Only Arg1 and Arg3 are value inputs, because only T1 and
 * T3 are constrained to unmanaged, while Arg0, Arg2 and Arg4 take any type through object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0015<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T1 : unmanaged where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// Awaiting here ties the node's completion to the method's task. If that task faults, the
		// exception is rethrown from this line.
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
