/*
 * Generic value node taking Value, Min and Max, all of the same unmanaged T, and exposing one
 * output of that T. Each input is a separate reference.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ValueClamp{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ValueClamp<T> : ProtoFluxNode<RuntimeNodes.ValueClamp<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T>> Value;

	public readonly SyncRef<INodeValueOutput<T>> Min;

	public readonly SyncRef<INodeValueOutput<T>> Max;
}
