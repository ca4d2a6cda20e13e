using System;
using System.Collections.Generic;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux;

public static class ProtoFluxEngineProxyHelper
{
	public static T GetProxy<T>(this IProtoFluxEngineProxyNode node, FenrefenEngineContext context, bool createIfNotExists) where T : ProtoFluxEngineProxy, new()
	{
		List<IProtoFluxNode> list = Pool.BorrowList<IProtoFluxNode>();
		List<T> list2 = Pool.BorrowList<T>();
		context.CaptureEnginePath(list);
		Component rootContainer = context.GetRootContainer(node);
		IProtoFluxNode engineProxy = (IProtoFluxNode)(object)rootContainer;
		// Proxies are matched on the root container and the full captured engine path.
		rootContainer.Slot.GetComponents(list2, (T p) => p.Matches(engineProxy, list), false);
		if (list2.Count > 1)
		{
			// Among duplicate matches, the lowest ReferenceID always wins, so every caller
			// resolves to the same proxy.
			list2.Sort((T a, T b) => a.ReferenceID.CompareTo(b.ReferenceID));
		}
		// Stays null when nothing matches and createIfNotExists is false.
		T result = null;
		if (list2.Count > 0)
		{
			result = list2[0];
		}
		else if (createIfNotExists)
		{
			// A new proxy is attached to the root slot and copies the path before the pooled list
			// is returned.
			result = rootContainer.Slot.AttachComponent<T>();
			result.Node.Target = engineProxy;
			foreach (IProtoFluxNode item in list)
			{
				result.Path.Add(item);
			}
		}
		Pool.Return(ref list);
		Pool.Return(ref list2);
		return result;
	}
}
