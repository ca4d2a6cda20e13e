namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.UserRefAsVariable"/>: gives the user reference
/// UserRef gives as a variable that write nodes write.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class UserRefAsVariable : ProtoFluxNode<CoreNodes.UserRefAsVariable>, INodeObjectOutput<global::ProtoFlux.Runtimes.Execution.IVariable<FenrefenEngineContext, User>>
{
	public readonly SyncRef<INodeObjectOutput<UserRef>> UserRef;
}
