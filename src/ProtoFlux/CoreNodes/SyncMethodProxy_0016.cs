/*
 * Node that reads five inputs and calls, synchronously, the Action the base class passes to
 * Execute. It has no output. T0 and T3 must be unmanaged and are read through ValueInput, while
 * T1, T2 and T4 are read through ObjectInput.
 */
using System;
using FenrefenEngine.Undo;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0016<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T3 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Inputs are evaluated in order from Arg0 to Arg4, each with default(T) as the second
	/// argument. Any exception from the action propagates out of Execute.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
