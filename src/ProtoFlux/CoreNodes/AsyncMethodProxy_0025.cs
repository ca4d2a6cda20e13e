/*
 * Runs an awaited six-argument method as a node. Execute evaluates Arg0 to Arg5 in order against
 * the context, then invokes the delegate and awaits it. T1, T3 and T4 are unmanaged and use value
 * inputs, while T0, T2 and T5 use object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0025<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
	where T1 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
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
		// Execute completes only when the returned task does.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
