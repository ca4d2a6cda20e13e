/*
 * Flow node that awaits a parameterless asynchronous method held in the base class's Method
 * reference and produces no output value.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy : DataModelAsyncMethodProxy<Func<Task>>
{
	protected override Task Execute(Func<Task> method, FenrefenEngineContext context)
	{
		return method();
	}
}
