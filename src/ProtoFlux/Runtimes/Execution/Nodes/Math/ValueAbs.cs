/*
 * Generic value node for any unmanaged T, with one input N of type T and an output of that same T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ValueAbs{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ValueAbs<T> : ProtoFluxNode<RuntimeNodes.ValueAbs<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> N;
}
