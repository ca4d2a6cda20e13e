namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.PlaybackDrive"/>: drives the playback Target gives
/// from its position, speed, play and loop inputs.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class PlaybackDrive : ProtoFluxNode<CoreNodes.PlaybackDrive>
{
	public readonly SyncRef<INodeObjectOutput<SyncPlayback>> Target;

	public readonly SyncRef<INodeValueOutput<float>> NormalizedPosition;

	public readonly SyncRef<INodeValueOutput<float>> MaximumPositionError;

	public readonly SyncRef<INodeValueOutput<float>> Speed;

	public readonly SyncRef<INodeValueOutput<bool>> Play;

	public readonly SyncRef<INodeValueOutput<bool>> Loop;

	public readonly NodeValueOutput<bool> IsDriving;

	public readonly SyncNodeOperation StartDrive;

	public readonly SyncNodeOperation StopDrive;

	public readonly SyncNodeOperation ForceResync;

	public readonly SyncRef<INodeOperation> OnStartDrive;

	public readonly SyncRef<INodeOperation> OnStopDrive;

	public readonly SyncRef<INodeOperation> OnResync;
}
