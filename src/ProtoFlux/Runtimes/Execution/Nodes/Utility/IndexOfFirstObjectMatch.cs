/*
 * Declares a node with a synced Value and a synced list Inputs, both referencing object outputs of
 * T, and offering an int value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Utility;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Utility;

/// <summary>The node component of <see cref="RuntimeNodes.IndexOfFirstObjectMatch{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Utility")]
public class IndexOfFirstObjectMatch<T> : ProtoFluxNode<RuntimeNodes.IndexOfFirstObjectMatch<T>>, INodeValueOutput<int>
{
	public readonly SyncRef<INodeObjectOutput<T>> Value;

	public readonly SyncRefList<INodeObjectOutput<T>> Inputs;
}
