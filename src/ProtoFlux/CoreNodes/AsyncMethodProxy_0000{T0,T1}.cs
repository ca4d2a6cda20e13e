using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Proxy for an asynchronous function or action, calling it with the provided arguments.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0000<T0, T1> : DataModelAsyncMethodProxy<Func<T0, T1, Task>> where T0 : unmanaged where T1 : unmanaged {
	/// <summary>
	/// No result output; the block only awaits the delegate's task.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	/// <summary>
	/// Both inputs are read before the call, so their values are fixed before any await begins.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, Task> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		// Any exception from the task surfaces from this await.
		await method(arg0, arg1);
	}
}
