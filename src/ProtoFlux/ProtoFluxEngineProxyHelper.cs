/*
 * Finds or creates the proxy component for a node at the context's current engine path. It
 * searches the root container's slot for components whose node and path match.
 */
using System;
using System.Collections.Generic;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux;

public static class ProtoFluxEngineProxyHelper
{
	public static T GetProxy<T>(this IProtoFluxEngineProxyNode node, FenrefenEngineContext context, bool createIfNotExists) where T : ProtoFluxEngineProxy, new()
	{
		List<IProtoFluxNode> enginePath = Pool.BorrowList<IProtoFluxNode>();
		List<T> proxies = Pool.BorrowList<T>();
		context.CaptureEnginePath(enginePath);
		Component rootContainer = context.GetRootContainer(node);
		// The root container is cast to IProtoFluxNode, so a container that does not implement it
		// throws.
		IProtoFluxNode engineProxy = (IProtoFluxNode)(object)rootContainer;
		rootContainer.Slot.GetComponents(proxies, (T p) => p.Matches(engineProxy, enginePath), false);
		if (proxies.Count > 1)
		{
			// With several matches the lowest ReferenceID wins, so every lookup picks the same
			// proxy.
			proxies.Sort((T a, T b) => a.ReferenceID.CompareTo(b.ReferenceID));
		}
		T result = null;
		if (proxies.Count > 0)
		{
			result = proxies[0];
		}
		else if (createIfNotExists)
		{
			// A new proxy records the root container and a copy of the path, so later lookups with
			// the same path find it.
			result = rootContainer.Slot.AttachComponent<T>();
			result.Node.Target = engineProxy;
			foreach (IProtoFluxNode pathNode in enginePath)
			{
				result.Path.Add(pathNode);
			}
		}
		Pool.Return(ref enginePath);
		Pool.Return(ref proxies);
		return result;
	}
}
