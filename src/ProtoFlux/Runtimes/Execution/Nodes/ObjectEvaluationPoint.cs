/*
 * Holds a single object input of T. It declares no output or operation interface of its own, and
 * Input is its only field.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.ObjectEvaluationPoint{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class ObjectEvaluationPoint<T> : ProtoFluxNode<RuntimeNodes.ObjectEvaluationPoint<T>>
{
	public readonly SyncRef<INodeObjectOutput<T>> Input;
}
