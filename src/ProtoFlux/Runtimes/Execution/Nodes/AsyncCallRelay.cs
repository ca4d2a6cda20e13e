/*
 * Operation node whose only stored link is Target, a reference to another INodeOperation. It is
 * bound to the async runtime relay type.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.AsyncCallRelay"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class AsyncCallRelay : ProtoFluxNode<RuntimeNodes.AsyncCallRelay>, INodeOperation
{
	public readonly SyncRef<INodeOperation> Target;
}
