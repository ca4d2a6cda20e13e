/*
 * Flow node that synchronously invokes a parameterless Action held in the Method reference.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy : DataModelMethodProxy<Action>
{
	protected override void Execute(Action method, FenrefenEngineContext context)
	{
		method();
	}
}
