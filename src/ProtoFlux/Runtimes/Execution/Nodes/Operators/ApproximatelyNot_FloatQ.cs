/*
 * Declares a node with synced references A and B to floatQ value outputs and Epsilon to a float
 * value output, and itself offers a bool value output.
 */
using Elements.Core;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.ApproximatelyNot_FloatQ"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class ApproximatelyNot_FloatQ : ProtoFluxNode<RuntimeNodes.ApproximatelyNot_FloatQ>, INodeValueOutput<bool>
{
	public readonly SyncRef<INodeValueOutput<floatQ>> A;

	public readonly SyncRef<INodeValueOutput<floatQ>> B;

	public readonly SyncRef<INodeValueOutput<float>> Epsilon;
}
