/*
 * For unmanaged T, declares a node with an int-valued synced Index and a synced list Inputs of
 * value outputs of T; it offers a T value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Utility;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Utility;

/// <summary>The node component of <see cref="RuntimeNodes.ValueMultiplex{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Utility")]
public class ValueMultiplex<T> : ProtoFluxNode<RuntimeNodes.ValueMultiplex<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<int>> Index;

	public readonly SyncRefList<INodeValueOutput<T>> Inputs;
}
