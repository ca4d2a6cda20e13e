using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Proxy for a function or action, calling it with the provided arguments.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0003<T0, T1> : DataModelMethodProxy<Action<T0, T1>> {
	/// <summary>
	/// Both arguments are object inputs because neither type is constrained.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Arg0 is read, then Arg1, then the action is called once.
	/// </summary>
	protected override void Execute(Action<T0, T1> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		method(arg0, arg1);
	}
}
