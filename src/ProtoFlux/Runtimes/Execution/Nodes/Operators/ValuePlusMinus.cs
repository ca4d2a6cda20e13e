/*
 * For unmanaged T, declares a node with synced inputs A and B that, instead of implementing a
 * value output interface, holds two separate T value outputs, Plus and Minus.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.ValuePlusMinus{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class ValuePlusMinus<T> : ProtoFluxNode<RuntimeNodes.ValuePlusMinus<T>> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> A;

	public readonly SyncRef<INodeValueOutput<T>> B;

	public readonly NodeValueOutput<T> Plus;

	public readonly NodeValueOutput<T> Minus;
}
