/*
 * Operation node whose single stored reference, Next, points to another operation. It has no data
 * inputs.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ContinuationRelay"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ContinuationRelay : ProtoFluxNode<RuntimeNodes.ContinuationRelay>, INodeOperation
{
	public readonly SyncRef<INodeOperation> Next;
}
