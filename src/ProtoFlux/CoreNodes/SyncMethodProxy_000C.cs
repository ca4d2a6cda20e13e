/*
 * Exposes a four-argument Action as a node that runs it synchronously. Arg0 and Arg1 are value
 * inputs because T0 and T1 are unmanaged, and Arg2 and Arg3 are object inputs.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_000C<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T0 : unmanaged where T1 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		// All four inputs are evaluated in order before the call, and Execute returns as soon as
		// the action does.
		method(arg0, arg1, arg2, arg3);
	}
}
