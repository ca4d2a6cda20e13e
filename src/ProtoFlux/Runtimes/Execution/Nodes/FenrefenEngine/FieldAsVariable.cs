namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.FieldAsVariable{T}"/>: gives the field Field
/// gives as a variable that write nodes write.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class FieldAsVariable<T> : ProtoFluxNode<CoreNodes.FieldAsVariable<T>>, INodeObjectOutput<global::ProtoFlux.Runtimes.Execution.IVariable<FenrefenEngineContext, T>>
{
	public readonly SyncRef<INodeObjectOutput<IValue<T>>> Field;
}
