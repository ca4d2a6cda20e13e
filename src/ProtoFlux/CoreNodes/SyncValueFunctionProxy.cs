/*
 * Flow node that calls a parameterless function returning an unmanaged type and writes the result
 * to a value output, so nothing is written if the call throws.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy<TResult> : DataModelMethodProxy<Func<TResult>> where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<TResult> method, FenrefenEngineContext context)
	{
		Result.Write(method(), context);
	}

	public SyncValueFunctionProxy()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
