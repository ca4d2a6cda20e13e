/*
 * Exposes an eight-argument, Task-returning delegate as a graph node. Execute evaluates the inputs
 * in order from Arg0 to Arg7, then awaits the delegate's task.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using global::ProtoFlux.Core;
using global::ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0056<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Unmanaged slots 0, 3, 5 and 7 use ValueInput, and slots 1, 2, 4 and 6 use ObjectInput, so
	/// two object inputs sit next to each other at 1 and 2.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The await keeps Execute's own task pending until the delegate's task completes, and
		// rethrows the delegate's failure if there is one.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
