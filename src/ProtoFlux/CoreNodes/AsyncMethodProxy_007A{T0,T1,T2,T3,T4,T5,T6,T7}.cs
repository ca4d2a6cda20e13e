/*
 * Wraps a delegate that takes eight arguments and returns a Task as an async node. Execute reads
 * inputs Arg0 through Arg7 in order with the given context, then awaits the delegate with them.
 * Here T0, T2 and T7 must be unmanaged and are read through ValueInput; T1 and T3 to T6 use
 * ObjectInput.
 */
#pragma warning disable CS0109

using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_007A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Every input is read before this await, so the call gets the values as they were at that
		// moment. No output is written, and an exception from the delegate surfaces through the
		// awaited Task.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
