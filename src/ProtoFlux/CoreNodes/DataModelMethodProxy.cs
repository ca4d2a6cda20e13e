/*
 * Synchronous counterpart of the async proxy base. Do reads the Method global reference through
 * the context and, when a delegate is present, runs the subclass's Execute before returning true.
 */
using System;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

public abstract class DataModelMethodProxy<D> : ActionBreakableFlowNode<FenrefenEngineContext> where D : Delegate
{
	public readonly GlobalRef<D> Method;

	public static Type DelegateType => typeof(D);

	protected abstract void Execute(D method, FenrefenEngineContext context);

	private void OnMethodChanged(D method, FenrefenEngineContext context)
	{
	}

	protected override bool Do(FenrefenEngineContext context)
	{
		D method = Method.Read(context);
		// A null delegate returns false and Execute is skipped.
		if (method == null)
		{
			return false;
		}
		Execute(method, context);
		return true;
	}

	protected DataModelMethodProxy()
	{
		Method = new GlobalRef<D>(this, 0);
	}
}
