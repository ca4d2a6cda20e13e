namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.ElementSource{T}"/>: gives the element the global
/// reference on its Source holds, and tells its listeners when the element changes.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class ElementSource<T> : ProtoFluxNode<CoreNodes.ElementSource<T>>, INodeObjectOutput<T>, CoreNodes.ISource where T : class, IChangeable, IWorldElement
{
	public readonly SyncRef<IGlobalValueProxy<T>> Source;

	public ISyncRef RootSourceReference => (Source.Target as GlobalReference<T>)?.Reference;

	public object BoxedRootValue => Source.Target?.Value;

	public bool TrySetRootSource(IWorldElement source)
	{
		return source is T element && SetGlobalReference(Source, element);
	}
}
