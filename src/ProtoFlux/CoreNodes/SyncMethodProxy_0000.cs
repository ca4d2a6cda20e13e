/*
 * Flow node that evaluates one unmanaged value input and passes it to the referenced
 * single-argument Action.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0000<T0> : DataModelMethodProxy<Action<T0>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	protected override void Execute(Action<T0> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		method(arg0);
	}
}
