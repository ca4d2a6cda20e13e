/*
 * Flow node that passes one argument of any type, read through an object input, to the referenced
 * Action.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0001<T0> : DataModelMethodProxy<Action<T0>>
{
	public ObjectInput<T0> Arg0;

	protected override void Execute(Action<T0> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		method(arg0);
	}
}
