/*
 * Flow node like the unmanaged variant, but it reads its single argument through an object input,
 * so the argument may be of any type, including reference types.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0001<T0> : DataModelAsyncMethodProxy<Func<T0, Task>>
{
	public ObjectInput<T0> Arg0;

	protected override async Task Execute(Func<T0, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		await method(arg0);
	}
}
