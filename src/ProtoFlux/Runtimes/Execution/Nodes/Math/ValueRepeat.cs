/*
 * Value and Range are both value inputs of the same unmanaged T, and the node outputs a value of
 * that T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ValueRepeat{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ValueRepeat<T> : ProtoFluxNode<RuntimeNodes.ValueRepeat<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> Value;

	public readonly SyncRef<INodeValueOutput<T>> Range;
}
