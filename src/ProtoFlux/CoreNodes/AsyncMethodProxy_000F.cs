/*
 * Turns a delegate of four arguments returning a Task into a node with no constraint on any type
 * parameter, so every argument comes through an ObjectInput.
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
public class AsyncMethodProxy_000F<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>>
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
	{
		// All four inputs are read in order Arg0 to Arg3 before the delegate runs, so none of them
		// is evaluated again after the await.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		await method(arg0, arg1, arg2, arg3);
	}
}
