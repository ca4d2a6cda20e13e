/*
 * For unmanaged T, declares a node with one synced Input referencing a value output of T; it
 * implements no output interface of its own.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ValueEvaluationPoint{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ValueEvaluationPoint<T> : ProtoFluxNode<RuntimeNodes.ValueEvaluationPoint<T>> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> Input;
}
