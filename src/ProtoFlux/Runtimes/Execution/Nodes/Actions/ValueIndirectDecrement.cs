/*
 * Operation node for an unmanaged T that holds only a Variable reference and two follow-on
 * operation links. It has no separate value input.
 */
using ProtoFlux.Runtimes.Execution;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Actions;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Actions;

/// <summary>The node component of <see cref="RuntimeNodes.ValueIndirectDecrement{C, T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Actions")]
public class ValueIndirectDecrement<C, T> : ProtoFluxNode<RuntimeNodes.ValueIndirectDecrement<C, T>>, INodeOperation where C : FenrefenEngineContext where T : unmanaged
{
	public readonly SyncRef<INodeObjectOutput<IVariable<C, T>>> Variable;

	public readonly SyncRef<INodeOperation> OnDecremented;

	public readonly SyncRef<INodeOperation> OnFail;
}
