/*
 * Declares an operation node whose Calls is a synced list of references to other operation nodes.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.Sequence"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class Sequence : ProtoFluxNode<RuntimeNodes.Sequence>, INodeOperation
{
	public readonly SyncRefList<INodeOperation> Calls;
}
