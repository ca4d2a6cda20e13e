/*
 * Exposes an asynchronous six-argument delegate as a graph node that has no output. The base class
 * hands Execute the delegate and a context, and the node evaluates its inputs against that context
 * and awaits the call. Arguments 0, 1, 2 and 4 are constrained to unmanaged types and use value
 * inputs, while arguments 3 and 5 use object inputs.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Data;
using Elements.Core;
using Elements.Quantity;
using SkyFrost.Base;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0028<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	/// <summary>
	/// All six inputs are evaluated in order before the delegate runs, and the task is awaited, so
	/// this node's task completes only after the method's task does.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
