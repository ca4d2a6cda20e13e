/*
 * Node that evaluates its eight inputs in order, Arg0 to Arg7, and then awaits a delegate
 * returning a plain Task, so it has no output value. Arguments 1, 2, 4 and 7 are
 * unmanaged-constrained and read through ValueInput, the others through ObjectInput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0069<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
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
		// Execute's task completes only when the delegate's task does, and a fault in it is
		// rethrown here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
