/*
 * Mirrors the gait-independent tuning of the locomotion simulator as synced fields. These cover
 * foot placement and stepping; hand swing and sway, with their in-air, floating and crouching
 * variants; head vertical motion, sway and look; and finger curl for the air and floating states.
 * AssignFrom takes a snapshot of a simulator into these fields. CopyFields is the reflection
 * helper that both this class and the gait parameters use for that copy. No value is validated or
 * clamped on the way in; whatever the source holds is transferred as it is.
 */
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The locomotion simulator's settings that do not depend on the gait, as synced fields named
/// after the simulator's own fields.
/// </summary>
public class LocomotionAnimationGlobalParameters : SyncObject
{
	/// <summary>
	/// The fields are grouped by body part and state (ground, Still, Air, Floating, Crouch). Each
	/// name must stay equal to the matching simulator field name, or CopyFields will stop filling
	/// it.
	/// </summary>
	public readonly Sync<float> FootFrontDistance;

	public readonly Sync<float> FootBackDistance;

	public readonly Sync<float> HandPalmDistance;

	public readonly Sync<float> MinimumTravelSpeed;

	public readonly Sync<float> TargetPosChangeSpeed;

	public readonly Sync<float> MinFullTravelDistanceSpeed;

	public readonly Sync<float> MaxVerticalReferenceSpeed;

	public readonly Sync<float> StillVelocityThreshold;

	public readonly Sync<float> StillFootForwardsMaxDistance;

	public readonly Sync<float> StillFootSidewaysMaxDistanceRatio;

	public readonly Sync<float> StillFootMaxExcessDistance;

	public readonly Sync<float> StillFootMaxAngleTravel;

	public readonly Sync<float> StillMinimumFootingTime;

	public readonly Sync<float> HandMotionTransfer;

	public readonly Sync<float> HandMaxVelocity;

	public readonly Sync<float> HandAirMotionTransfer;

	public readonly Sync<float> HandAirDrag;

	public readonly Sync<float> HandAirForce;

	public readonly Sync<float3> HandAirUpwardsPose;

	public readonly Sync<float3> HandAirDownwardsPose;

	public readonly Sync<float3> HandAirCenterOffset;

	public readonly Sync<float3> HandAirUp;

	public readonly Sync<float> HandFloatingMotionTransfer;

	public readonly Sync<float> HandFloatingDrag;

	public readonly Sync<float> HandFloatingForce;

	public readonly Sync<float3> HandFloatingPose;

	public readonly Sync<float3> HandFloatingCenterOffset;

	public readonly Sync<float3> HandFloatingUp;

	public readonly Sync<float> FootMaxDistance;

	public readonly Sync<float> FootTiltMinAngle;

	public readonly Sync<float> FootTiltMaxAngle;

	public readonly Sync<float> FootAvoidanceRadius;

	public readonly Sync<float> HandHorizontalSwingRatio;

	public readonly Sync<float3> HandSwayMin;

	public readonly Sync<float3> HandSwayMax;

	public readonly Sync<float> HandSwayMinSpeed;

	public readonly Sync<float> HandSwayMaxSpeed;

	public readonly Sync<float> HandSwaySpeedSpeed;

	public readonly Sync<float3> HandCrouchOffset;

	public readonly Sync<float> HandCrouchSwingMultiplier;

	public readonly Sync<float3> HandCrouchUp;

	public readonly Sync<float3> HandCrouchCenterOffset;

	public readonly Sync<float> HandCrouchMinForce;

	public readonly Sync<float> HandCrouchMinDrag;

	public readonly Sync<float3> FootRandomPositionOffsetMagnitude;

	public readonly Sync<float> RandomFootAngleOffsetMagnitude;

	public readonly Sync<float> FootAirMotionTransfer;

	public readonly Sync<float> FootAirDrag;

	public readonly Sync<float> FootAirForce;

	public readonly Sync<float> FootAirMinDistance;

	public readonly Sync<float> FootAirMaxDistance;

	public readonly Sync<float> FootAirVelocityDistanceRatio;

	public readonly Sync<float> FootAirUpwardsTiltAngle;

	public readonly Sync<float> FootAirDownwardsTiltAngle;

	public readonly Sync<float> FootAirRotationSpeed;

	public readonly Sync<float> FootAirVerticalOffset;

	public readonly Sync<float> FeetAirMaxVelocity;

	public readonly Sync<float> FootFloatingMotionTransfer;

	public readonly Sync<float> FootFloatingDrag;

	public readonly Sync<float> FootFloatingForce;

	public readonly Sync<float> FootFloatingMinAngle;

	public readonly Sync<float> FootFloatingMaxAngle;

	public readonly Sync<float> FootFloatingAngleSpeed;

	public readonly Sync<float3> FootFloatingOffset;

	public readonly Sync<float3> FootFloatingOffsetMagnitude;

	public readonly Sync<float> FootFloatingPositionSpeed;

	public readonly Sync<float> FootFloatingRotationSpeed;

	public readonly Sync<float> FootFloatingMaxDistance;

	public readonly Sync<float> HeadJumpAngle;

	public readonly Sync<float> HeadVerticalForce;

	public readonly Sync<float> HeadVerticalDrag;

	public readonly Sync<float> HeadVerticalTransferRatio;

	public readonly Sync<float> HeadMaxVerticalVelocity;

	public readonly Sync<float> HeadMaxVerticalOffset;

	public readonly Sync<float> HeadMinVerticalOffset;

	public readonly Sync<float> HeadFloatingVerticalForce;

	public readonly Sync<float> HeadFloatingVerticalDrag;

	public readonly Sync<float> HeadFloatingVerticalTransferRatio;

	public readonly Sync<float> HeadSwayVerticalAngle;

	public readonly Sync<float> HeadSwayHorizontalAngle;

	public readonly Sync<float> HeadSwayMinSpeed;

	public readonly Sync<float> HeadSwayMaxSpeed;

	public readonly Sync<float> HeadSwaySpeedSpeed;

	public readonly Sync<float> HeadMaxLookDirectionAngle;

	public readonly Sync<float> HeadLookSpeed;

	public readonly Sync<float> InAirFingerCurlOffset;

	public readonly Sync<float> InAirFingerCurlSwayMagnitude;

	public readonly Sync<float> InAirFingerCurlSwaySpeed;

	public readonly Sync<float> InAirFingerCurlVariationMagnitude;

	public readonly Sync<float> InAirFingerCurlVariationSpeed;

	public readonly Sync<float> InAirFingerUpwardsSplayMagnitude;

	public readonly Sync<float> InAirFingerUpwardsVelocityReference;

	public readonly Sync<float> InAirFingerDownwardsSplayMagnitude;

	public readonly Sync<float> InAirFingerDownwardsVelocityReference;

	public readonly Sync<float> FloatingFingerCurlOffset;

	public readonly Sync<float> FloatingFingerSplayOffset;

	public readonly Sync<float> FloatingFingerCurlSwayMagnitude;

	public readonly Sync<float> FloatingFingerCurlSwaySpeed;

	public readonly Sync<float> FloatingFingerCurlVariationMagnitude;

	public readonly Sync<float> FloatingFingerCurlVariationSpeed;

	public readonly Sync<float> FloatingFingerCurlSpeedMagnitude;

	public readonly Sync<float> FloatingFingerCurlSpeedReference;

	public void AssignFrom(LocomotionSimulator simulator)
	{
		// Only the simulator's public instance fields are read, so its properties and non-public
		// state are not copied.
		CopyFields(this, simulator);
	}

	/// <summary>
	/// Copies each public float or float3 field of the source into the synced field of the same
	/// name and type, if the target has one.
	/// </summary>
	internal static void CopyFields(Worker target, object source)
	{
		// Fields come from the source's runtime type, so a derived source also contributes its own
		// public fields; static and non-public fields are skipped.
		foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// Both name and type must match. GetSyncMember finds the member by name, the member
			// must be an IField, and its ValueType must equal the field's type exactly, so a float
			// never fills a float3 member or the other way round. Fields with no match are skipped
			// without error.
			if (target.GetSyncMember(field.Name) is IField member && member.ValueType == field.FieldType)
			{
				// The value is boxed from the source and written through the member's BoxedValue;
				// for example, a float HandAirDrag of 2 on the source sets the synced HandAirDrag
				// here to 2.
				member.BoxedValue = field.GetValue(source);
			}
		}
	}
}
