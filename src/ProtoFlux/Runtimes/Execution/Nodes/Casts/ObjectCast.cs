/*
 * Binds the runtime ObjectCast node as a component that other nodes can read as an output of type
 * O.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Casts;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>The node component of <see cref="RuntimeNodes.ObjectCast{I, O}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Casts")]
public class ObjectCast<I, O> : ProtoFluxNode<RuntimeNodes.ObjectCast<I, O>>, INodeObjectOutput<O>
{
	/// <summary>
	/// Holds the wired source of the value to cast, and accepts only outputs that give objects of
	/// type I.
	/// </summary>
	public readonly SyncRef<INodeObjectOutput<I>> Input;
}
