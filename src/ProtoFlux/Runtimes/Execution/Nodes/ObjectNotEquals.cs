/*
 * Declares a node that holds two synced references, A and B, to other nodes' object outputs of
 * type T, and itself offers a bool value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ObjectNotEquals{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ObjectNotEquals<T> : ProtoFluxNode<RuntimeNodes.ObjectNotEquals<T>>, INodeValueOutput<bool>
{
	public readonly SyncRef<INodeObjectOutput<T>> A;

	public readonly SyncRef<INodeObjectOutput<T>> B;
}
