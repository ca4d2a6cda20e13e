using System.Numerics;
using BepuPhysics;

namespace FenrefenEngine;

internal partial struct MainPoseIntegratorCallbacks
{
	/// <summary>
	/// The world's bodies follow their slots, so no force acts on them here; a velocity is only
	/// held within the bounds the simulation takes.
	/// </summary>
	private void IntegrateVelocity(int bodyIndex, in RigidPose pose, in BodyInertia localInertia, int workerIndex, ref BodyVelocity velocity)
	{
		Vector3 linear = velocity.Linear;
		ClampVelocity(ref linear);
		velocity.Linear = linear;
	}
}
