// Replacement for Awwdio's RigidTransform: a position and rotation (no scale) of a listener or an
// output in world space.
using Elements.Core;

namespace Awwdio;

public readonly struct RigidTransform
{
	public readonly float3 position;

	public readonly floatQ rotation;

	public RigidTransform(float3 position, floatQ rotation)
	{
		this.position = position;
		this.rotation = rotation;
	}
}
