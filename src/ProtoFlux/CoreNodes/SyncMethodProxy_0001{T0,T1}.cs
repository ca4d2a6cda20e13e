using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Proxy for a function or action, calling it with the provided arguments.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0001<T0, T1> : DataModelMethodProxy<Action<T0, T1>> where T1 : unmanaged {
	/// <summary>
	/// Object input, because T0 is unconstrained; Arg1 stays a plain value.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	/// <summary>
	/// Arg0 is evaluated before Arg1, and then the action is called once.
	/// </summary>
	protected override void Execute(Action<T0, T1> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		method(arg0, arg1);
	}
}
