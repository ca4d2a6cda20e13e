/*
 * Node that calls an asynchronous delegate of eight arguments, which the base class supplies, and
 * awaits it without producing a value. Execute reads each input from the context in argument order
 * and passes each value to the delegate in the same position.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS8603
#pragma warning disable CS8618
#pragma warning disable CS8625
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_00FD<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged
{
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Only the second argument is read through a value input, which the unmanaged constraint on T1
	/// allows; the other seven are object inputs.
	/// </summary>
	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are evaluated before the await, so they hold the graph state at the
		// start of execution, not when the task completes.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// An exception from the delegate or a faulted task propagates out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
