/*
 * Flow node that calls a parameterless function and writes its return value to an object output.
 * If the call throws, Result is left unwritten.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy<TResult> : DataModelMethodProxy<Func<TResult>>
{
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<TResult> method, FenrefenEngineContext context)
	{
		Result.Write(method(), context);
	}

	public SyncObjectFunctionProxy()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
