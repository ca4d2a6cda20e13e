/*
 * Float value output produced by its runtime node from one float value input, X. No other setting
 * is stored.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>The node component of <see cref="RuntimeNodes.SigmoidFloat"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math")]
public class SigmoidFloat : ProtoFluxNode<RuntimeNodes.SigmoidFloat>, INodeValueOutput<float>
{
	public readonly SyncRef<INodeValueOutput<float>> X;
}
