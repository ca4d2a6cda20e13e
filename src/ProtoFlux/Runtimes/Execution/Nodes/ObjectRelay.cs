/*
 * Declares a node whose single synced Input references an object output of T and which offers an
 * object output of the same T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ObjectRelay{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ObjectRelay<T> : ProtoFluxNode<RuntimeNodes.ObjectRelay<T>>, INodeObjectOutput<T>
{
	public readonly SyncRef<INodeObjectOutput<T>> Input;
}
