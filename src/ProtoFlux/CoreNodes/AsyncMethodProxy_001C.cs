/*
 * Wraps a six-argument delegate returning Task as a graph node: Execute reads every input with the
 * given context, in order 0 to 5, then calls the delegate and awaits its task.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_001C<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		// Arguments 0, 1 and 5 are constrained unmanaged, so they use value inputs and pass
		// default(T) to Evaluate; the object inputs take only the context.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
