/*
 * Bridges the value and object sides. Input reads an unmanaged T from a value output, and the node
 * presents its result as an object output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Casts;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>The node component of <see cref="RuntimeNodes.ValueToObjectCast{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Casts")]
public class ValueToObjectCast<T> : ProtoFluxNode<RuntimeNodes.ValueToObjectCast<T>>, INodeObjectOutput<object> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> Input;
}
