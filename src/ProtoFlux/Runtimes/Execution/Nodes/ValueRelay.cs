/*
 * For unmanaged T, declares a node whose synced Input references a value output of T and which
 * offers a T value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ValueRelay{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ValueRelay<T> : ProtoFluxNode<RuntimeNodes.ValueRelay<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> Input;
}
