using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// Base for nodes that call the method bound in Method and await it; subclasses evaluate the
/// arguments and write any result. The flow goes on with Next once the call completes, and ends
/// when no method is bound.
/// </summary>
public abstract class DataModelAsyncMethodProxy<D> : AsyncActionBreakableFlowNode<FenrefenEngineContext> where D : Delegate
{
	public readonly GlobalRef<D> Method;

	public static Type DelegateType => typeof(D);

	protected abstract Task Execute(D method, FenrefenEngineContext context);

	protected override async Task<bool> Do(FenrefenEngineContext context)
	{
		D method = Method.Read(context);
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
