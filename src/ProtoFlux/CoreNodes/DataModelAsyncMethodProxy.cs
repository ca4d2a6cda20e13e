/*
 * Base for the asynchronous proxy nodes. Do reads the delegate from the Method global reference
 * and returns false when none is set. Otherwise it awaits the subclass's Execute, which evaluates
 * the inputs, invokes the delegate and writes any outputs.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

public abstract class DataModelAsyncMethodProxy<D> : AsyncActionBreakableFlowNode<FenrefenEngineContext> where D : Delegate
{
	public readonly GlobalRef<D> Method;

	public static Type DelegateType => typeof(D);

	protected abstract Task Execute(D method, FenrefenEngineContext context);

	private void OnMethodChanged(D method, FenrefenEngineContext context)
	{
	}

	protected override async Task<bool> Do(FenrefenEngineContext context)
	{
		D method = Method.Target;
		// With no target, Execute is never called and the node reports false.
		if (method == null)
		{
			return false;
		}
		await Execute(method, context);
		return true;
	}

	protected DataModelAsyncMethodProxy()
	{
		Method = new GlobalRef<D>(this, 0);
	}
}
