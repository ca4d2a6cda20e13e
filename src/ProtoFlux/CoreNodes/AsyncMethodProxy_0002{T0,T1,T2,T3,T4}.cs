/*
 * Runs a five-argument, task-returning delegate supplied through the base class and awaits it.
 * Arguments 0, 2, 3 and 4 are unmanaged types read through value inputs, and argument 1 is read
 * through an object input. Execute reads all five inputs first and then awaits the call.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0002<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// All five inputs are read before the delegate is invoked. A fault or cancellation of its
		// task is rethrown here, so it leaves Execute.
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
