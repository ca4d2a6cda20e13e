/*
 * Operation node with one bool value input, Condition, and two follow-on links, OnTrue and
 * OnFalse. It stores nothing beyond these three references.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.CodeFlow;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.CodeFlow;

/// <summary>The node component of <see cref="RuntimeNodes.If"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/CodeFlow")]
public class If : ProtoFluxNode<RuntimeNodes.If>, INodeOperation
{
	public readonly SyncRef<INodeValueOutput<bool>> Condition;

	public readonly SyncRef<INodeOperation> OnTrue;

	public readonly SyncRef<INodeOperation> OnFalse;
}
