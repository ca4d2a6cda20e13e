/*
 * Runs an eight-argument delegate as an asynchronous graph node. Each input is evaluated against
 * the execution context, then the delegate's task is awaited. Arguments whose types are
 * constrained to unmanaged (T0, T4, T5, T7) come in through value inputs, and the rest come in
 * through object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_004E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Inputs are read in order, Arg0 through Arg7, before the call. If any evaluation throws, the
	/// delegate is never invoked.
	/// </summary>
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
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
