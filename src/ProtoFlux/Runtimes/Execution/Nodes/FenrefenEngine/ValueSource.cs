namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.ValueSource{T}"/>: gives the value of the field (or
/// other value) the global reference on its Source holds.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class ValueSource<T> : ProtoFluxNode<CoreNodes.ValueSource<T>>, INodeValueOutput<T>, CoreNodes.ISource where T : unmanaged
{
	public readonly SyncRef<IGlobalValueProxy<IValue<T>>> Source;

	public ISyncRef RootSourceReference => (Source.Target as GlobalReference<IValue<T>>)?.Reference;

	public object BoxedRootValue => Source.Target?.Value is IValue<T> value ? value.Value : null;

	/// <summary>Reads the value through a global reference on this node's slot.</summary>
	public bool TrySetRootSource(IWorldElement source)
	{
		return source is IValue<T> value && SetGlobalReference(Source, value);
	}
}
