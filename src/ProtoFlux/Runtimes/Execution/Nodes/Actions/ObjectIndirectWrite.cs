/*
 * Stores the wiring of an operation node. Variable supplies an IVariable for context C and type T,
 * Value supplies an object of that same T, and OnWritten and OnFail reference follow-on
 * operations.
 */
using ProtoFlux.Runtimes.Execution;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Actions;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Actions;

/// <summary>The node component of <see cref="RuntimeNodes.ObjectIndirectWrite{C, T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Actions")]
public class ObjectIndirectWrite<C, T> : ProtoFluxNode<RuntimeNodes.ObjectIndirectWrite<C, T>>, INodeOperation where C : FenrefenEngineContext
{
	public readonly SyncRef<INodeObjectOutput<IVariable<C, T>>> Variable;

	public readonly SyncRef<INodeObjectOutput<T>> Value;

	public readonly SyncRef<INodeOperation> OnWritten;

	public readonly SyncRef<INodeOperation> OnFail;
}
