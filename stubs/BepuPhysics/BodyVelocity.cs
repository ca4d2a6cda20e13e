// Stands in for the physics engine (BepuPhysics): linear and angular velocity of a body.
using System.Numerics;

namespace BepuPhysics;

public struct BodyVelocity
{
	public Vector3 Linear;

	public Vector3 Angular;

	public BodyVelocity(Vector3 linear)
	{
		Linear = linear;
		Angular = Vector3.Zero;
	}

	public BodyVelocity(Vector3 linear, Vector3 angular)
	{
		Linear = linear;
		Angular = angular;
	}
}
