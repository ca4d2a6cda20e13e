/*
 * Exposes an awaited six-argument method as a node. Execute reads Arg0 to Arg5 from the context,
 * then calls the given delegate with them and awaits its task. The unmanaged T0, T1, T3 and T4 use
 * value inputs, and T2 and T5 use object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0024<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// All six inputs are read before this call is made.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
