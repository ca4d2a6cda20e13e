/*
 * Runs a five-argument, task-returning delegate supplied through the base class and awaits it.
 * Arguments 0 and 1 are read through object inputs, and the unmanaged arguments 2, 3 and 4 through
 * value inputs. Execute reads all inputs before making the call.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0003<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;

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
		// The inputs are evaluated in order Arg0 to Arg4 before this call. If the returned task
		// faults, the exception is rethrown here and leaves Execute.
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
