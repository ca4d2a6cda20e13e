namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.ValueFieldDrive{T}"/>: drives the field its proxy's
/// Drive points at with the value of Value.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class ValueFieldDrive<T> : ProtoFluxNode<CoreNodes.ValueFieldDrive<T>>, CoreNodes.IDrive where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> Value;

	/// <summary>Makes the node drive the field, when it is a field of T.</summary>
	public bool TrySetRootTarget(IWorldElement element)
	{
		return element is IField<T> && GetEngineProxy<CoreNodes.FieldDriveBase<T>.Proxy>().Drive.TrySet(element);
	}
}
