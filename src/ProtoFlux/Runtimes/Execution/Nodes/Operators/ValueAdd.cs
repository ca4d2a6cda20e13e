/*
 * For unmanaged T, declares a node with synced references A and B to value outputs of T, and
 * itself offers a T value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.ValueAdd{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class ValueAdd<T> : ProtoFluxNode<RuntimeNodes.ValueAdd<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> A;

	public readonly SyncRef<INodeValueOutput<T>> B;
}
