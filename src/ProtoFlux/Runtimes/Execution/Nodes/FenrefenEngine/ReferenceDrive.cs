namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.ReferenceDrive{T}"/>: points the reference its
/// proxy's Drive holds at the element Target gives.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class ReferenceDrive<T> : ProtoFluxNode<CoreNodes.ReferenceDrive<T>>, CoreNodes.IDrive where T : class, IWorldElement
{
	public readonly SyncRef<INodeObjectOutput<T>> Target;

	/// <summary>Makes the node drive the reference, when it is a reference to T.</summary>
	public bool TrySetRootTarget(IWorldElement element)
	{
		return element is SyncRef<T> && GetEngineProxy<CoreNodes.ReferenceDrive<T>.Proxy>().Drive.TrySet(element);
	}
}
