/*
 * Wraps a delegate taking four arguments and returning a Task as a graph node: Execute evaluates
 * each input against the context, then awaits the delegate.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Nodes.Core;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000E<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T0 : unmanaged
{
	/// <summary>
	/// Arg0 is a ValueInput because T0 is constrained to unmanaged, while the other three arguments
	/// may be of any type and use ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		await method(arg0, arg1, arg2, arg3);
	}
}
