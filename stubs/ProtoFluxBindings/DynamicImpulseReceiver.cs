// Replacement for ProtoFluxBindings (the node components of the node libraries the engine can't
// reference, loaded as a plug-in by ProtoFluxHelper.Initialize): the components of the dynamic
// impulse receivers.
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>The node component of <see cref="RuntimeNodes.DynamicImpulseReceiver"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine/Actions")]
public class DynamicImpulseReceiver : ProtoFluxNode<RuntimeNodes.DynamicImpulseReceiver>
{
	public readonly SyncRef<INodeObjectOutput<string>> Tag;

	public readonly SyncRef<INodeOperation> OnTriggered;
}

/// <summary>The node component of <see cref="RuntimeNodes.DynamicImpulseReceiverWithValue{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine/Actions")]
public class DynamicImpulseReceiverWithValue<T> : ProtoFluxNode<RuntimeNodes.DynamicImpulseReceiverWithValue<T>>
{
	public readonly SyncRef<INodeObjectOutput<string>> Tag;

	public readonly SyncRef<INodeOperation> OnTriggered;

	public readonly NodeObjectOutput<T> Value;
}
