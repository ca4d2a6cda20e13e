/*
 * Value counterpart of the object relay. T must be unmanaged, and Input is a value output of the
 * same T that the node in turn exposes.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ContinuouslyChangingValueRelay{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ContinuouslyChangingValueRelay<T> : ProtoFluxNode<RuntimeNodes.ContinuouslyChangingValueRelay<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> Input;
}
