/*
 * Runs a three-argument asynchronous delegate from a graph node. The first argument is read from
 * an object input, matching T0's lack of an unmanaged constraint, and the other two from value
 * inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0001<T0, T1, T2> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task>> where T1 : unmanaged where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	protected override async Task Execute(Func<T0, T1, T2, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		await method(arg0, arg1, arg2);
	}
}
