/*
 * Combines a float Lerp input with a SyncRefList of unmanaged T inputs. The list may hold any
 * number of entries, and the output has type T.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ValueMultiLerp{T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ValueMultiLerp<T> : ProtoFluxNode<RuntimeNodes.ValueMultiLerp<T>>, INodeValueOutput<T> where T : unmanaged
{
	public readonly SyncRef<INodeValueOutput<float>> Lerp;

	public readonly SyncRefList<INodeValueOutput<T>> Inputs;
}
