/*
 * Declares a node whose synced Instance references an object output of T and which offers a bool
 * value output of its own.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.NotNull{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class NotNull<T> : ProtoFluxNode<RuntimeNodes.NotNull<T>>, INodeValueOutput<bool>
{
	public readonly SyncRef<INodeObjectOutput<T>> Instance;
}
