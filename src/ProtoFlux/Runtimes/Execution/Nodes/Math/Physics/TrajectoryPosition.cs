/*
 * Value output of float3 taking three float3 inputs, Start, Velocity and Gravity, and one float
 * input, Time. Time is the only scalar input; all the others are vectors.
 */
using Elements.Core;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Math.Physics;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Math.Physics;

/// <summary>The node component of <see cref="RuntimeNodes.TrajectoryPosition"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Math/Physics")]
public class TrajectoryPosition : ProtoFluxNode<RuntimeNodes.TrajectoryPosition>, INodeValueOutput<float3>
{
	public readonly SyncRef<INodeValueOutput<float3>> Start;

	public readonly SyncRef<INodeValueOutput<float3>> Velocity;

	public readonly SyncRef<INodeValueOutput<float3>> Gravity;

	public readonly SyncRef<INodeValueOutput<float>> Time;
}
