namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.SlotRefSource"/>: gives the slot reference the
/// global reference on its Source holds.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class SlotRefSource : ProtoFluxNode<CoreNodes.SlotRefSource>, INodeObjectOutput<SyncRef<Slot>>, CoreNodes.ISource
{
	public readonly SyncRef<IGlobalValueProxy<SyncRef<Slot>>> Source;

	public ISyncRef RootSourceReference => (Source.Target as GlobalReference<SyncRef<Slot>>)?.Reference;

	public object BoxedRootValue => Source.Target?.Value;

	public bool TrySetRootSource(IWorldElement source)
	{
		return source is SyncRef<Slot> reference && SetGlobalReference(Source, reference);
	}
}
