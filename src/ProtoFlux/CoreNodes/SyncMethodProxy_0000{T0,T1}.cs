/*
 * Two-argument variant: both unmanaged inputs are evaluated in order, Arg0 then Arg1, before the
 * Action is called with them.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0000<T0, T1> : DataModelMethodProxy<Action<T0, T1>> where T0 : unmanaged where T1 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	protected override void Execute(Action<T0, T1> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		method(arg0, arg1);
	}
}
