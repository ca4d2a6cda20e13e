/*
 * Runs an eight-argument asynchronous method as a node. The DataModelAsyncMethodProxy base passes
 * the delegate and the context to Execute, which reads each input from the context and then awaits
 * the delegate. Arguments whose type parameter is constrained to unmanaged arrive through
 * ValueInput fields, and T1 and T4 arrive through ObjectInput fields.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0012<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// All eight inputs are read into locals, in order from Arg0 to Arg7, before this call.
		// Awaiting here ties the completion of Execute, and any fault, to the method's task.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
