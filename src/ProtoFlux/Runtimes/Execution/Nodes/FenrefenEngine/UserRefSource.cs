namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.UserRefSource"/>: gives the user reference the
/// global reference on its Source holds.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class UserRefSource : ProtoFluxNode<CoreNodes.UserRefSource>, INodeObjectOutput<UserRef>, CoreNodes.ISource
{
	public readonly SyncRef<IGlobalValueProxy<UserRef>> Source;

	public ISyncRef RootSourceReference => (Source.Target as GlobalReference<UserRef>)?.Reference;

	public object BoxedRootValue => Source.Target?.Value;

	public bool TrySetRootSource(IWorldElement source)
	{
		return source is UserRef user && SetGlobalReference(Source, user);
	}
}
