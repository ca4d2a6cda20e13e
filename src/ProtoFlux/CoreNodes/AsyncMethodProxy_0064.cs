/*
 * Exposes a seven-argument delegate that returns a Task as a node. When the node runs, it
 * evaluates the inputs Arg0 through Arg6 in order, calls the delegate and awaits its task. T0, T1,
 * T3 and T4 are constrained to unmanaged and are read through value inputs; the other three
 * arguments come through object inputs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0064<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		// Each input is evaluated with the type's default value passed as the second argument. All
		// seven are read before the delegate is called.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Awaiting means this node's task completes only after the delegate's task does. A fault
		// in the delegate's task is rethrown out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
