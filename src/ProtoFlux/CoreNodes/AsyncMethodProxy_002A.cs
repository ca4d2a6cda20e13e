/*
 * Wraps a seven-argument delegate returning Task as a graph node. Execute reads all seven inputs
 * against the context, Arg0 first and Arg6 last, before the delegate runs, then awaits it.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_002A<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Even-numbered arguments are constrained to unmanaged and read through ValueInput;
	/// odd-numbered ones go through ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Awaiting here means Execute completes only when the delegate's task does.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
