/*
 * Component that stands in for a runtime node at one nesting path. Matches requires the same node
 * reference, then an equal path length, then each path entry equal by reference.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux;

public abstract class ProtoFluxEngineProxy : Component
{
	public readonly SyncRef<IProtoFluxNode> Node;

	public readonly SyncRefList<IProtoFluxNode> Path;

	internal global::ProtoFlux.Core.INode AssociatedInstance;

	public bool Matches(IProtoFluxNode node, List<IProtoFluxNode> enginePath)
	{
		if (Node.Target != node)
		{
			return false;
		}
		if (Path.Count != enginePath.Count)
		{
			return false;
		}
		for (int i = 0; i < Path.Count; i++)
		{
			if (Path[i] != enginePath[i])
			{
				return false;
			}
		}
		return true;
	}
}
