/*
 * Synchronously invokes a three-argument action whose first two arguments come from object inputs.
 * The last argument, the only unmanaged-constrained type, comes from a value input.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0003<T0, T1, T2> : DataModelMethodProxy<Action<T0, T1, T2>> where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	protected override void Execute(Action<T0, T1, T2> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		method(arg0, arg1, arg2);
	}
}
