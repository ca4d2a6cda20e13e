/*
 * Runs a seven-argument asynchronous delegate as a node. Execute reads Arg0 to Arg6 from the
 * context in order, calls the delegate supplied by the base proxy and awaits its task; nothing is
 * written back. T4 has no unmanaged constraint, so it arrives through an ObjectInput, while the
 * other six use ValueInput.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0010<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		// Every input is read before the call, each with default(T) passed after the context, so a
		// throwing Evaluate stops the delegate from running.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Execute's task completes only when the delegate's task does, and a fault in it
		// propagates out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
