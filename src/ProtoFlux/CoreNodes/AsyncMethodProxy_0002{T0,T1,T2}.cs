/*
 * A graph node that evaluates a value input, an object input and a second value input, then calls
 * and awaits a method that returns a plain Task. T0 and T2 are unmanaged to suit their value
 * inputs. The node has no output.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0002<T0, T1, T2> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task>> where T0 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	protected override async Task Execute(Func<T0, T1, T2, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		// Exceptions from the task are rethrown here by await.
		await method(arg0, arg1, arg2);
	}
}
