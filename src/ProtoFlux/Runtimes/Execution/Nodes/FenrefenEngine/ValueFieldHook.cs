namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.ValueFieldHook{T}"/>: drives the field Target gives
/// with Source, and calls OnHook with the value others set it to.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class ValueFieldHook<T> : ProtoFluxNode<CoreNodes.ValueFieldHook<T>> where T : unmanaged
{
	public readonly SyncRef<INodeObjectOutput<IField<T>>> Target;

	public readonly NodeValueOutput<bool> IsDriving;

	public readonly SyncNodeOperation StartDrive;

	public readonly SyncNodeOperation StopDrive;

	public readonly SyncRef<INodeOperation> OnStartDrive;

	public readonly SyncRef<INodeOperation> OnStopDrive;

	public readonly SyncRef<INodeOperation> OnHook;

	public readonly SyncRef<INodeValueOutput<T>> Source;

	public readonly NodeValueOutput<T> HookedValue;
}
