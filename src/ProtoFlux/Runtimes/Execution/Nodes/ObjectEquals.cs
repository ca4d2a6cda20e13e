/*
 * Takes two object inputs, A and B, of one unconstrained T, and exposes a bool value output. T may
 * be any reference or value type.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ObjectEquals{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ObjectEquals<T> : ProtoFluxNode<RuntimeNodes.ObjectEquals<T>>, INodeValueOutput<bool>
{
	public readonly SyncRef<INodeObjectOutput<T>> A;

	public readonly SyncRef<INodeObjectOutput<T>> B;
}
