/*
 * Turns a seven-parameter delegate that returns a Task into a graph node. Execute reads Arg0 to
 * Arg6 from the context, then awaits the call. T0, T1, T5 and T6 must be unmanaged and come in
 * through value inputs, while T2 to T4 come in through object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_001C<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		// C# evaluates the arguments left to right, so Arg0 through Arg6 are all read before the
		// delegate runs. Each Evaluate call gets default(T) as its second argument.
		await method((Arg0.Evaluate(context, default(T0))), (Arg1.Evaluate(context, default(T1))), (Arg2.Evaluate(context, default(T2))), (Arg3.Evaluate(context, default(T3))), (Arg4.Evaluate(context, default(T4))), (Arg5.Evaluate(context, default(T5))), (Arg6.Evaluate(context, default(T6))));
	}
}
