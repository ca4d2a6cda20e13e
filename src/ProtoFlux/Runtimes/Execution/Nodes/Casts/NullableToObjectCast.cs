/*
 * Turns an input of T? into an object output. Because T is unmanaged, T? is Nullable<T>, which
 * travels over an object output, not a value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Casts;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>The node component of <see cref="RuntimeNodes.NullableToObjectCast{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Casts")]
public class NullableToObjectCast<T> : ProtoFluxNode<RuntimeNodes.NullableToObjectCast<T>>, INodeObjectOutput<object> where T : unmanaged
{
	public readonly SyncRef<INodeObjectOutput<T?>> Input;
}
