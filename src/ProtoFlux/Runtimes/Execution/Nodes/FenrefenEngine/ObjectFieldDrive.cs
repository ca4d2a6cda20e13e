namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.ObjectFieldDrive{T}"/>: drives the field its proxy's
/// Drive points at with the value of Value.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class ObjectFieldDrive<T> : ProtoFluxNode<CoreNodes.ObjectFieldDrive<T>>, CoreNodes.IDrive
{
	public readonly SyncRef<INodeObjectOutput<T>> Value;

	/// <summary>Makes the node drive the field, when it is a field of T.</summary>
	public bool TrySetRootTarget(IWorldElement element)
	{
		return element is IField<T> && GetEngineProxy<CoreNodes.FieldDriveBase<T>.Proxy>().Drive.TrySet(element);
	}
}
