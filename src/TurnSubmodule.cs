/*
 * Rotates the user through the locomotion controller set by Activate; Update needs that
 * controller, which Deactivate clears.
 */
using Elements.Core;

namespace FenrefenEngine;

public class TurnSubmodule : SyncObject
{
	public readonly Sync<bool> ThreeAxisRotation;

	protected readonly SyncRef<LocomotionController> _controller;

	public void Activate(LocomotionController controller)
	{
		_controller.Target = controller;
	}

	public void Deactivate()
	{
		_controller.Target = null;
	}

	public void Update(float angleDelta)
	{
		// A scalar delta is treated as yaw only.
		float3 eulerDelta = new float3(0f, angleDelta, 0f);
		Update(in eulerDelta);
	}

	public void Update(in float3 angleDelta)
	{
		// Rotations apply in order: x around right, y around up, z around backward.
		_controller.Target.RotateUser(angleDelta.x, float3.Right);
		_controller.Target.RotateUser(angleDelta.y, float3.Up);
		_controller.Target.RotateUser(angleDelta.z, float3.Backward);
	}
}
