/*
 * Takes A, B and Value, each an unmanaged T, and exposes an output typed T rather than float. The
 * inputs are declared in the order A, B, then Value.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ValueInverseLerp{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ValueInverseLerp<T> : ProtoFluxNode<RuntimeNodes.ValueInverseLerp<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> A;

	public readonly SyncRef<INodeValueOutput<T>> B;

	public readonly SyncRef<INodeValueOutput<T>> Value;
}
