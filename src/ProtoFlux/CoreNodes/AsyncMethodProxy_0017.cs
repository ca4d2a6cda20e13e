/*
 * Node that reads five inputs, calls the delegate that the base class passes to Execute with them,
 * and awaits the returned task. It has no output. Only T3 must be unmanaged and is read through
 * ValueInput, while the other four arguments are read through ObjectInput.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.Undo;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0017<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// All five inputs are read in order before the delegate runs, each with default(T) as the
	/// second argument. The method returns only after the awaited task completes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
