/*
 * Operation node for an unmanaged T that holds only a Variable reference plus OnIncremented and
 * OnFail links. No value input is stored.
 */
using ProtoFlux.Runtimes.Execution;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Actions;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Actions;

/// <summary>The node component of <see cref="RuntimeNodes.ValueIndirectIncrement{C, T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Actions")]
public class ValueIndirectIncrement<C, T> : ProtoFluxNode<RuntimeNodes.ValueIndirectIncrement<C, T>>, INodeOperation where C : FenrefenEngineContext where T : unmanaged
{
	public readonly SyncRef<INodeObjectOutput<IVariable<C, T>>> Variable;

	public readonly SyncRef<INodeOperation> OnIncremented;

	public readonly SyncRef<INodeOperation> OnFail;
}
