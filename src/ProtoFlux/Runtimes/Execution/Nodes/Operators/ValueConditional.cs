/*
 * For unmanaged T, declares a node with Condition referencing a bool value output, and OnTrue and
 * OnFalse referencing value outputs of T; it offers a T value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.ValueConditional{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class ValueConditional<T> : ProtoFluxNode<RuntimeNodes.ValueConditional<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<bool>> Condition;

	public readonly SyncRef<INodeValueOutput<T>> OnTrue;

	public readonly SyncRef<INodeValueOutput<T>> OnFalse;
}
