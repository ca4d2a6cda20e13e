namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.SlotSource"/>: gives the slot the global reference
/// on its Source holds.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class SlotSource : ProtoFluxNode<CoreNodes.SlotSource>, INodeObjectOutput<Slot>, CoreNodes.ISource
{
	public readonly SyncRef<IGlobalValueProxy<Slot>> Source;

	public ISyncRef RootSourceReference => (Source.Target as GlobalReference<Slot>)?.Reference;

	public object BoxedRootValue => Source.Target?.Value;

	public bool TrySetRootSource(IWorldElement source)
	{
		return source is Slot slot && SetGlobalReference(Source, slot);
	}
}
