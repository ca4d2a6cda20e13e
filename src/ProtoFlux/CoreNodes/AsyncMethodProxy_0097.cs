/*
 * Exposes a delegate that takes eight arguments and returns a Task as an asynchronous graph node.
 * Execute reads the eight inputs against the context and then awaits the delegate supplied by the
 * DataModelAsyncMethodProxy base. Arguments 3, 5 and 6 are constrained to unmanaged and come
 * through ValueInput. The rest come through ObjectInput.
 */
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Nodes.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0097<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are read in order, Arg0 to Arg7, before the delegate is called, each
		// with default(T) as the second Evaluate argument.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Execute finishes only when this Task does, and a faulted Task rethrows its exception out
		// of Execute at this await.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
