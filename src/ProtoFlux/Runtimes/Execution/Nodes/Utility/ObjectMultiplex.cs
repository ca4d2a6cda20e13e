/*
 * Declares a node with an int-valued synced Index and a synced list Inputs of object outputs of T;
 * it offers an object output of T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Utility;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Utility;

/// <summary>The node component of <see cref="RuntimeNodes.ObjectMultiplex{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Utility")]
public class ObjectMultiplex<T> : ProtoFluxNode<RuntimeNodes.ObjectMultiplex<T>>, INodeObjectOutput<T>
{
	public readonly SyncRef<INodeValueOutput<int>> Index;

	public readonly SyncRefList<INodeObjectOutput<T>> Inputs;
}
