/*
 * Exposes a delegate that takes eight arguments and returns a Task as a graph node. Execute reads
 * all eight inputs from the context, then calls the delegate and awaits it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using global::ProtoFlux.Core;
using global::ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0055<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Slots whose type parameter is unmanaged (1, 3, 5 and 7) read through ValueInput, and slots
	/// 0, 2, 4 and 6 read through ObjectInput.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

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
		// Every input is evaluated before the call, so the delegate gets the values as they stand
		// now. An exception, or a faulted task, propagates out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
