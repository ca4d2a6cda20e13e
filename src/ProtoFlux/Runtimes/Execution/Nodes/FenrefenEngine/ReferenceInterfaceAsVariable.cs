namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.ReferenceInterfaceAsVariable{T}"/>: gives the reference
/// Reference gives as a variable that write nodes write.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class ReferenceInterfaceAsVariable<T> : ProtoFluxNode<CoreNodes.ReferenceInterfaceAsVariable<T>>, INodeObjectOutput<global::ProtoFlux.Runtimes.Execution.IVariable<FenrefenEngineContext, T>> where T : class, IWorldElement
{
	public readonly SyncRef<INodeObjectOutput<ISyncRef<T>>> Reference;
}
