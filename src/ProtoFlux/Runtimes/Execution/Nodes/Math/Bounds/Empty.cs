using Elements.Core;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math.Bounds;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math.Bounds;

/// <summary>The node component of <see cref="RuntimeNodes.Empty"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math/Bounds")]
public class Empty : ProtoFluxNode<RuntimeNodes.Empty>, INodeValueOutput<BoundingBox>
{
}
