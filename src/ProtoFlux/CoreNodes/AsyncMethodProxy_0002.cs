using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Proxy for an asynchronous function or action, calling it with the provided arguments.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0002<T0, T1> : DataModelAsyncMethodProxy<Func<T0, T1, Task>> where T0 : unmanaged {
	/// <summary>
	/// Plain first argument, object second argument; no output.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Both inputs are read before the await.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, Task> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		// Exceptions from the task propagate from here.
		await method(arg0, arg1);
	}
}
