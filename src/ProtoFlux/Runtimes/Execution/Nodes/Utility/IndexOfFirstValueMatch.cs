/*
 * For unmanaged T, declares a node with a synced Value and a synced list Inputs, both referencing
 * value outputs of T, and offering an int value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Utility;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Utility;

/// <summary>The node component of <see cref="RuntimeNodes.IndexOfFirstValueMatch{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Utility")]
public class IndexOfFirstValueMatch<T> : ProtoFluxNode<RuntimeNodes.IndexOfFirstValueMatch<T>>, INodeValueOutput<int> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> Value;

	public readonly SyncRefList<INodeValueOutput<T>> Inputs;
}
