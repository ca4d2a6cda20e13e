/*
 * Node that evaluates seven inputs and awaits a delegate returning a plain Task, with no output
 * value. Arg5 is the only unconstrained type and is read through an object input; the other six
 * are unmanaged and use value inputs.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;
using Elements.Core;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0020<T0, T1, T2, T3, T4, T5, T6> : CoreNodes.DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	/// <summary>
	/// Inputs are read in order before the delegate runs, so the call sees one consistent set of
	/// values; a faulted task is rethrown by the await and leaves this method faulted.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));

		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
