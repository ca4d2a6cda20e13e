/*
 * Value output of BoundingBox built from two float3 value inputs, Center and Size. Both arrive as
 * value outputs, so the node only ever reads unmanaged data.
 */
using Elements.Core;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math.Bounds;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math.Bounds;

/// <summary>The node component of <see cref="RuntimeNodes.FromCenterSize"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math/Bounds")]
public class FromCenterSize : ProtoFluxNode<RuntimeNodes.FromCenterSize>, INodeValueOutput<BoundingBox>
{
	public readonly SyncRef<INodeValueOutput<float3>> Center;

	public readonly SyncRef<INodeValueOutput<float3>> Size;
}
