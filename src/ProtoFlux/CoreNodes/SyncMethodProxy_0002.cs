using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Proxy for a function or action, calling it with the provided arguments.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0002<T0, T1> : DataModelMethodProxy<Action<T0, T1>> where T0 : unmanaged {
	/// <summary>
	/// Plain first argument, object second argument.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Arg0 is read before Arg1, then the action runs once.
	/// </summary>
	protected override void Execute(Action<T0, T1> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		method(arg0, arg1);
	}
}
