/*
 * Unlike the plain write, this class does not implement INodeOperation. Set and Reset are its own
 * SyncNodeOperation entry points, each paired with a value source and a follow-on link. OnFail is
 * shared by both paths.
 */
using ProtoFlux.Runtimes.Execution;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Actions;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Actions;

/// <summary>The node component of <see cref="RuntimeNodes.ObjectIndirectWriteLatch{C, T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Actions")]
public class ObjectIndirectWriteLatch<C, T> : ProtoFluxNode<RuntimeNodes.ObjectIndirectWriteLatch<C, T>> where C : FenrefenEngineContext
{
	public readonly SyncRef<INodeObjectOutput<IVariable<C, T>>> Variable;

	/// <summary>
	/// SetValue and ResetValue are separate sources of the same T as the variable.
	/// </summary>
	public readonly SyncRef<INodeObjectOutput<T>> SetValue;

	public readonly SyncRef<INodeObjectOutput<T>> ResetValue;

	public readonly SyncNodeOperation Set;

	public readonly SyncNodeOperation Reset;

	public readonly SyncRef<INodeOperation> OnSet;

	public readonly SyncRef<INodeOperation> OnReset;

	public readonly SyncRef<INodeOperation> OnFail;
}
