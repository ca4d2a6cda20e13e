/*
 * Makes an awaitable six-argument delegate usable as a graph node. Execute reads the six inputs in
 * the given context, then awaits the delegate. Arguments 0, 2 and 3 must be unmanaged types and
 * come through value inputs, while arguments 1, 4 and 5 come through object inputs.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0032<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		// All six inputs are read in order before the delegate runs, so later changes to them do
		// not reach this call.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
