using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class UserPoseController
{
	/// <summary>
	/// Marks a footstep with a sphere for FOOTSTEP_DEBUG_DURATION seconds while debug visuals are
	/// on.
	/// </summary>
	private void VisualizeFootstep(LocomotionFoot foot)
	{
		if (!RenderDebugVisuals.Value)
		{
			return;
		}
		Debug.Sphere(Slot.LocalPointToGlobal(foot.Position), 0.03f, colorX.Yellow, 2, FOOTSTEP_DEBUG_DURATION);
	}

	/// <summary>
	/// Hands a footstep, in world space, to the surface stepped on (its footstep sound material)
	/// and to every footstep receiver under the user.
	/// </summary>
	private void ProcessFootstepEvent(Chirality side, LocomotionFoot foot, bool hasLanded)
	{
		float3 position = Slot.LocalPointToGlobal(foot.Position);
		floatQ rotation = Slot.LocalRotationToGlobal(foot.Rotation);
		float3 velocity = Slot.LocalVectorToGlobal(foot.Velocity);
		float3 up = Slot.Up;
		RaycastHit hit = Physics.RaycastOne(position + up * 0.1f, -up, 0.2f, FilterEnvironmentCollider) ?? default(RaycastHit);
		hit.Collider?.Slot.GetComponentInParents<IFootstepSoundMaterial>()?.PlayFootstepClip(side, hit.Point, velocity, hasLanded, hit);
		foreach (IFootstepEventReceiver receiver in Slot.GetComponentsInChildren<IFootstepEventReceiver>())
		{
			receiver.OnFootstep(side, position, rotation, velocity, hasLanded, hit);
		}
	}

	/// <summary>
	/// A raycast for the simulator: it works in this controller's local space, so the ray goes out
	/// in world space and the hit comes back in local space.
	/// </summary>
	private RaycastHit? Raycast(float3 position, float3 direction, float distance, Predicate<ICollider> filter)
	{
		RaycastHit? result = Physics.RaycastOne(Slot.LocalPointToGlobal(position), Slot.LocalDirectionToGlobal(direction), Slot.LocalScaleToGlobal(distance), filter);
		if (!result.HasValue)
		{
			return null;
		}
		RaycastHit hit = result.Value;
		hit.Point = Slot.GlobalPointToLocal(hit.Point);
		hit.Normal = Slot.GlobalDirectionToLocal(hit.Normal);
		hit.Distance = Slot.GlobalScaleToLocal(hit.Distance);
		return hit;
	}

	/// <summary>
	/// A world pose into this controller's local space.
	/// </summary>
	private (float3, floatQ) ReverseTransformPose(float3 position, floatQ rotation)
	{
		return (Slot.GlobalPointToLocal(position), Slot.GlobalRotationToLocal(rotation));
	}
}
