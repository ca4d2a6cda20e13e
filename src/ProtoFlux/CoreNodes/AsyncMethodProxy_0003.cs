using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Proxy for an asynchronous function or action, calling it with the provided arguments.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0003<T0, T1> : DataModelAsyncMethodProxy<Func<T0, T1, Task>> {
	/// <summary>
	/// Both inputs are objects, and there is no output.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Inputs are fixed before the await begins.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, Task> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		// A task fault propagates from here.
		await method(arg0, arg1);
	}
}
