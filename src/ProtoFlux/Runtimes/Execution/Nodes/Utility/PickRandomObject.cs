/*
 * Declares a node whose Inputs is a synced list of references to object outputs of T; it offers an
 * object output of T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Utility;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Utility;

/// <summary>The node component of <see cref="RuntimeNodes.PickRandomObject{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Utility")]
public class PickRandomObject<T> : ProtoFluxNode<RuntimeNodes.PickRandomObject<T>>, INodeObjectOutput<T>
{
	public readonly SyncRefList<INodeObjectOutput<T>> Inputs;
}
