/*
 * Flow node that evaluates one unmanaged argument through a value input and awaits the referenced
 * asynchronous method with it.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0000<T0> : DataModelAsyncMethodProxy<Func<T0, Task>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	protected override async Task Execute(Func<T0, Task> method, FenrefenEngineContext context)
	{
		// The argument is evaluated once, before the method is called.
		T0 arg0 = Arg0.Evaluate(context);
		await method(arg0);
	}
}
