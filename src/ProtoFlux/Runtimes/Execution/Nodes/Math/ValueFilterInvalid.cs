/*
 * Two inputs of the same unmanaged T, Value and Fallback, feed a single output of T. The node
 * stores only these two references.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ValueFilterInvalid{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ValueFilterInvalid<T> : ProtoFluxNode<RuntimeNodes.ValueFilterInvalid<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> Value;

	public readonly SyncRef<INodeValueOutput<T>> Fallback;
}
