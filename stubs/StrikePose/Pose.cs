// Replacement for StrikePose's pose: a position and a rotation (in the space the solver works in).
using Elements.Core;

namespace StrikePose;

public struct Pose
{
	public float3 position;

	public floatQ rotation;

	public Pose(in float3 position, in floatQ rotation)
	{
		this.position = position;
		this.rotation = rotation;
	}
}
