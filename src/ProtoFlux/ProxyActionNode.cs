/*
 * Base for action nodes that keep one proxy component per execution scope. On entering a scope the
 * node finds or creates its proxy, claims it through AssociatedInstance, stores it per context and
 * calls ProxyAdded. On leaving, it calls ProxyRemoved and queues the proxy for cleanup unless
 * another instance has claimed it.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux;

public abstract class ProxyActionNode<C, P> : ActionNode<C>, IScopeEventListener<FenrefenEngineContext>, IProtoFluxEngineProxyNode where C : FenrefenEngineContext where P : ProtoFluxEngineProxy, new()
{
	private ObjectStore<P> _proxy;

	protected P GetProxy(C context)
	{
		P storedProxy = _proxy.Read(context);
		// A proxy already removed from the world reads as null, so callers must handle a missing
		// proxy.
		if (storedProxy != null && ((Worker)storedProxy).IsRemoved)
		{
			storedProxy = null;
		}
		return storedProxy;
	}

	public void AddedToScope(FenrefenEngineContext context)
	{
		P proxy = this.GetProxy<P>(context, createIfNotExists: true);
		proxy.AssociatedInstance = this;
		_proxy.Write(proxy, context);
		ProxyAdded(proxy, context);
	}

	public void RemovedFromScope(FenrefenEngineContext context)
	{
		P storedProxy = _proxy.Read(context);
		if (storedProxy != null)
		{
			if (!((Worker)storedProxy).IsRemoved)
			{
				// A proxy claimed by another node instance is left to that instance and is not
				// queued for cleanup.
				bool inUseByAnotherInstance = storedProxy.AssociatedInstance != this;
				ProxyRemoved(storedProxy, context, inUseByAnotherInstance);
				if (!inUseByAnotherInstance)
				{
					context.Controller.RegisterProxyToCleanup(storedProxy);
				}
			}
			// The store is cleared even when the proxy was already removed.
			StoreHelpers.Clear(_proxy, context);
		}
	}

	protected virtual void ProxyAdded(P proxy, FenrefenEngineContext context)
	{
	}

	protected virtual void ProxyRemoved(P proxy, FenrefenEngineContext context, bool inUseByAnotherInstance)
	{
	}
}
