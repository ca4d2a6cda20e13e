/*
 * Wraps an eight-argument delegate that returns Task as a graph node, which reads its inputs and
 * awaits the call. T2, T5, T6 and T7 are constrained to unmanaged, so they use ValueInput ports.
 * The other four use ObjectInput.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_001B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2: unmanaged where T5: unmanaged where T6: unmanaged where T7: unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// Inputs are read in order before the await, so their values are fixed before the call can
		// suspend. Each read passes default(T) as its fallback, for example null for a reference
		// type or 0 for an int.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
