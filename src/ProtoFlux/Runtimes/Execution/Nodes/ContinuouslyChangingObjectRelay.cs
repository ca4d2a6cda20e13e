/*
 * Object output of T fed by one Input of the same T. The node stores no other field; its behaviour
 * belongs to the runtime node it wraps.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ContinuouslyChangingObjectRelay{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ContinuouslyChangingObjectRelay<T> : ProtoFluxNode<RuntimeNodes.ContinuouslyChangingObjectRelay<T>>, INodeObjectOutput<T>
{
	public readonly SyncRef<INodeObjectOutput<T>> Input;
}
