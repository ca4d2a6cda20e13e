/*
 * For unmanaged T, declares a node whose Inputs is a synced list of references to value outputs of
 * T; it offers a T value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.ValueDivMulti{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class ValueDivMulti<T> : ProtoFluxNode<RuntimeNodes.ValueDivMulti<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRefList<INodeValueOutput<T>> Inputs;
}
