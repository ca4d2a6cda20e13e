/*
 * Accepts a variable count of unmanaged T value inputs held in a SyncRefList, and exposes one
 * output of T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ValueMinMulti{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ValueMinMulti<T> : ProtoFluxNode<RuntimeNodes.ValueMinMulti<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRefList<INodeValueOutput<T>> Inputs;
}
