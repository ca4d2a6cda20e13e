/*
 * Value counterpart of the object write. Value is an INodeValueOutput of unmanaged T, while
 * Variable still arrives through an object output because IVariable is a reference.
 */
using ProtoFlux.Runtimes.Execution;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Actions;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Actions;

/// <summary>The node component of <see cref="RuntimeNodes.ValueIndirectWrite{C, T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Actions")]
public class ValueIndirectWrite<C, T> : ProtoFluxNode<RuntimeNodes.ValueIndirectWrite<C, T>>, INodeOperation where C : FenrefenEngineContext where T : unmanaged
{
	public readonly SyncRef<INodeObjectOutput<IVariable<C, T>>> Variable;

	public readonly SyncRef<INodeValueOutput<T>> Value;

	public readonly SyncRef<INodeOperation> OnWritten;

	public readonly SyncRef<INodeOperation> OnFail;
}
