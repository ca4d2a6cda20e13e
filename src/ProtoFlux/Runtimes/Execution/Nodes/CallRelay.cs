/*
 * Operation node whose only stored field is Target, a reference to another INodeOperation.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.CallRelay"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class CallRelay : ProtoFluxNode<RuntimeNodes.CallRelay>, INodeOperation
{
	public readonly SyncRef<INodeOperation> Target;
}
