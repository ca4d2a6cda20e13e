/*
 * Value counterpart of the object latch. SetValue and ResetValue are unmanaged value sources, Set
 * and Reset are its own operation entry points, and OnFail is shared. The class itself is not an
 * INodeOperation.
 */
using ProtoFlux.Runtimes.Execution;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Actions;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Actions;

/// <summary>The node component of <see cref="RuntimeNodes.ValueIndirectWriteLatch{C, T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Actions")]
public class ValueIndirectWriteLatch<C, T> : ProtoFluxNode<RuntimeNodes.ValueIndirectWriteLatch<C, T>> where C : FenrefenEngineContext where T : unmanaged
{
	public readonly SyncRef<INodeObjectOutput<IVariable<C, T>>> Variable;

	public readonly SyncRef<INodeValueOutput<T>> SetValue;

	public readonly SyncRef<INodeValueOutput<T>> ResetValue;

	public readonly SyncNodeOperation Set;

	public readonly SyncNodeOperation Reset;

	public readonly SyncRef<INodeOperation> OnSet;

	public readonly SyncRef<INodeOperation> OnReset;

	public readonly SyncRef<INodeOperation> OnFail;
}
