/*
 * For unmanaged T, declares a node whose Inputs is a synced list of references to value outputs of
 * T; it offers a T value output.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Utility;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Utility;

/// <summary>The node component of <see cref="RuntimeNodes.PickRandomValue{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Utility")]
public class PickRandomValue<T> : ProtoFluxNode<RuntimeNodes.PickRandomValue<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRefList<INodeValueOutput<T>> Inputs;
}
