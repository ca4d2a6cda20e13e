/*
 * Two-input counterpart of ValueMaxMulti. A and B share the unmanaged T that the node also
 * outputs.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ValueMax{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ValueMax<T> : ProtoFluxNode<RuntimeNodes.ValueMax<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> A;

	public readonly SyncRef<INodeValueOutput<T>> B;
}
