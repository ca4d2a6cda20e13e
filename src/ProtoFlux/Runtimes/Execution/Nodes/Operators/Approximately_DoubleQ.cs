/*
 * Declares a node with synced references A and B to doubleQ value outputs and Epsilon to a double
 * value output, and itself offers a bool value output.
 */
using Elements.Core;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Operators;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>The node component of <see cref="RuntimeNodes.Approximately_DoubleQ"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Operators")]
public class Approximately_DoubleQ : ProtoFluxNode<RuntimeNodes.Approximately_DoubleQ>, INodeValueOutput<bool>
{
	public readonly SyncRef<INodeValueOutput<doubleQ>> A;

	public readonly SyncRef<INodeValueOutput<doubleQ>> B;

	public readonly SyncRef<INodeValueOutput<double>> Epsilon;
}
