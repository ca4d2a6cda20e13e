/*
 * For unmanaged T, declares a node with synced references A and B to value outputs of T; its own
 * output is a bool value, not a T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ValueNotEquals{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ValueNotEquals<T> : ProtoFluxNode<RuntimeNodes.ValueNotEquals<T>>, INodeValueOutput<bool> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> A;

	public readonly SyncRef<INodeValueOutput<T>> B;
}
