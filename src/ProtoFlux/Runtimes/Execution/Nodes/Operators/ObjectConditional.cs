/*
 * Declares a node with a synced Condition referencing a bool value output, and OnTrue and OnFalse
 * referencing object outputs of T; it offers an object output of T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.ObjectConditional{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class ObjectConditional<T> : ProtoFluxNode<RuntimeNodes.ObjectConditional<T>>, INodeObjectOutput<T>
{
	public readonly SyncRef<INodeValueOutput<bool>> Condition;

	public readonly SyncRef<INodeObjectOutput<T>> OnTrue;

	public readonly SyncRef<INodeObjectOutput<T>> OnFalse;
}
