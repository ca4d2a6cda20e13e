namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.ObjectFieldHook{T}"/>: drives the field Target gives
/// with Source, and calls OnHook with the value others set it to.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class ObjectFieldHook<T> : ProtoFluxNode<CoreNodes.ObjectFieldHook<T>>
{
	public readonly SyncRef<INodeObjectOutput<IField<T>>> Target;

	public readonly NodeValueOutput<bool> IsDriving;

	public readonly SyncNodeOperation StartDrive;

	public readonly SyncNodeOperation StopDrive;

	public readonly SyncRef<INodeOperation> OnStartDrive;

	public readonly SyncRef<INodeOperation> OnStopDrive;

	public readonly SyncRef<INodeOperation> OnHook;

	public readonly SyncRef<INodeObjectOutput<T>> Source;

	public readonly NodeObjectOutput<T> HookedValue;
}
