namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.ReferenceSource{T}"/>: gives the target of the
/// reference the global reference on its Source holds.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class ReferenceSource<T> : ProtoFluxNode<CoreNodes.ReferenceSource<T>>, INodeObjectOutput<T>, CoreNodes.ISource where T : class, IWorldElement
{
	public readonly SyncRef<IGlobalValueProxy<SyncRef<T>>> Source;

	public ISyncRef RootSourceReference => (Source.Target as GlobalReference<SyncRef<T>>)?.Reference;

	public object BoxedRootValue => Source.Target?.Value?.Target;

	public bool TrySetRootSource(IWorldElement source)
	{
		return source is SyncRef<T> reference && SetGlobalReference(Source, reference);
	}
}
