/*
 * For unmanaged T, declares a node with synced references A and B to value outputs of T; its own
 * output is a bool value, not a T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.ValueLessOrEqual{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class ValueLessOrEqual<T> : ProtoFluxNode<RuntimeNodes.ValueLessOrEqual<T>>, INodeValueOutput<bool> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> A;

	public readonly SyncRef<INodeValueOutput<T>> B;
}
