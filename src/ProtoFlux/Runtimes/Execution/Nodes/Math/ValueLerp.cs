/*
 * A and B are value inputs of unmanaged T, while Lerp is always a float. The output has the same T
 * as A and B.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ValueLerp{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ValueLerp<T> : ProtoFluxNode<RuntimeNodes.ValueLerp<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> A;

	public readonly SyncRef<INodeValueOutput<T>> B;

	public readonly SyncRef<INodeValueOutput<float>> Lerp;
}
