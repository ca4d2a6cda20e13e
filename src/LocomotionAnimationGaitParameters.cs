/*
 * Holds one gait's foot, hand, finger and head tuning values as synced fields. AssignFrom fills
 * them from a LocomotionGaitParameters using the same reflection copy as the global parameters,
 * which matches public fields by name and exact type. A source field with no synced counterpart is
 * ignored, and a synced field with no source field keeps its current value. Renaming either side
 * therefore stops that value from being copied, and no error is raised.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// One gait's locomotion parameters, as synced fields named after the fields of
/// LocomotionGaitParameters.
/// </summary>
public class LocomotionAnimationGaitParameters : SyncObject
{
	public readonly Sync<float> ReferenceSpeed;

	public readonly Sync<float> VelocityIncreaseSmoothTime;

	public readonly Sync<float> VelocityDecreaseSmoothTime;

	public readonly Sync<float> MinOpposingProgress;

	public readonly Sync<float> FootTravelDistance;

	public readonly Sync<float> FootSidewaysDistanceRatio;

	public readonly Sync<float> FootBackwardsDistanceRatio;

	public readonly Sync<float> FootMaxAngle;

	public readonly Sync<float> FootTurnInfluence;

	public readonly Sync<float3> Offset;

	public readonly Sync<float> FootStepUpHeight;

	public readonly Sync<float> FootStepDownHeight;

	public readonly Sync<float> FootStepUpPow;

	public readonly Sync<float> FootStepDownPow;

	public readonly Sync<float> FootStepUpVelocityMultiplier;

	public readonly Sync<float> FootStepUpVelocityVerticalRatio;

	public readonly Sync<float> FootGroundAngle;

	public readonly Sync<float> FootGroundPow;

	public readonly Sync<float> FootStepUpAngularVelocityMultiplier;

	public readonly Sync<float> FootStepDownAngle;

	public readonly Sync<float> HandForwardForce;

	public readonly Sync<float> HandBackwardForce;

	public readonly Sync<float> HandDrag;

	public readonly Sync<float> HandSwingDistance;

	public readonly Sync<float3> HandOffset;

	public readonly Sync<float3> HandDirectionCenterOffset;

	public readonly Sync<float3> HandSwingDirection;

	public readonly Sync<float3> HandSwingArcPeak;

	public readonly Sync<float> FingerCurlOffset;

	public readonly Sync<float> FingerCurlSwayMagnitude;

	public readonly Sync<float> FingerCurlSwaySpeed;

	public readonly Sync<float> FingerCurlVariationMagnitude;

	public readonly Sync<float> FingerCurlVariationSpeed;

	public readonly Sync<float> HeadSmoothingSpeed;

	public readonly Sync<float> HeadHorizontalBobOffset;

	public readonly Sync<float> HeadHorizontalBobAngle;

	public readonly Sync<float> HeadVerticalBobOffset;

	public readonly Sync<float> HeadVerticalBobAngle;

	public readonly Sync<float> VerticalHeadAngleOffset;

	public void AssignFrom(LocomotionGaitParameters parameters)
	{
		// For example, a public float FootTravelDistance on the source lands in the Sync<float> of
		// that name, while a float3 source field can only land in a Sync<float3>.
		LocomotionAnimationGlobalParameters.CopyFields(this, parameters);
	}
}
