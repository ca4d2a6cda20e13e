/*
 * Declares a node whose synced Instance references an object output of T and which offers a bool
 * value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.IsNull{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class IsNull<T> : ProtoFluxNode<RuntimeNodes.IsNull<T>>, INodeValueOutput<bool>
{
	public readonly SyncRef<INodeObjectOutput<T>> Instance;
}
