/*
 * Float value output fed by one float value input, Value. Nothing else is stored on the node.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.ZeroOneFloat"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class ZeroOneFloat : ProtoFluxNode<RuntimeNodes.ZeroOneFloat>, INodeValueOutput<float>
{
	public readonly SyncRef<INodeValueOutput<float>> Value;
}
