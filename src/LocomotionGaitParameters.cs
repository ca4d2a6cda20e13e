/*
 * Bundles every tunable of one gait (timing, foot stepping, hand swing, finger curl and head bob)
 * into a value struct and blends two gaits with Lerp. The constructor zeroes all fields, so
 * callers set only the values they need through an object initializer. Lerp passes the blended
 * ReferenceSpeed to the constructor and interpolates the numeric fields without clamping, so
 * factors outside 0 to 1 extrapolate. Being a struct, each copy is independent, and every field
 * but ReferenceSpeed can be changed after construction.
 */
using Elements.Core;

namespace FenrefenEngine
{
  public struct LocomotionGaitParameters
  {
    /// <summary>
    /// Readonly, so any value other than the constructor argument must come through a new instance,
    /// as Lerp does.
    /// </summary>
    public readonly float ReferenceSpeed;

    /// <summary>
    /// All these floats blend linearly and without clamping in Lerp, so a factor past 1 or below 0
    /// can push them beyond both inputs, including below zero.
    /// </summary>
    public float
      VelocityIncreaseSmoothTime,
      VelocityDecreaseSmoothTime,
      MinOpposingProgress,
      FootTravelDistance,
      FootSidewaysDistanceRatio,
      FootBackwardsDistanceRatio,
      FootMaxAngle,
      FootTurnInfluence;
    /// <summary>
    /// Blended component-wise, like HandOffset and HandDirectionCenterOffset.
    /// </summary>
    public float3 Offset;

    public float
      FootStepUpHeight,
      FootStepDownHeight,
      FootStepUpPow,
      FootStepDownPow,
      FootStepUpVelocityMultiplier,
      FootStepUpVelocityVerticalRatio,
      FootGroundAngle,
      FootGroundPow,
      FootStepUpAngularVelocityMultiplier,
      FootStepDownAngle;

    public float
      HandForwardForce,
      HandBackwardForce,
      HandDrag,
      HandSwingDistance;
    public float3 HandOffset;
    public float3 HandDirectionCenterOffset;
    /// <summary>
    /// HandSwingDirection and HandSwingArcPeak are the only fields Lerp blends spherically rather
    /// than linearly.
    /// </summary>
    public float3 HandSwingDirection;
    public float3 HandSwingArcPeak;
    /// <summary>
    /// The only reference-type field; Lerp does not copy it, so every instance Lerp returns has
    /// FingerBasePose null and callers must set it again if they need it.
    /// </summary>
    public IFingerPoseSource FingerBasePose;
    public float
      FingerCurlOffset,
      FingerCurlSwayMagnitude,
      FingerCurlSwaySpeed,
      FingerCurlVariationMagnitude,
      FingerCurlVariationSpeed;

    /// <summary>
    /// Blended like the other scalars, so an extrapolating factor can give negative smoothing
    /// speeds or bob values, since nothing clamps them.
    /// </summary>
    public float HeadSmoothingSpeed;
    public float
      HeadHorizontalBobOffset,
      HeadHorizontalBobAngle,
      HeadVerticalBobOffset,
      HeadVerticalBobAngle;
    public float VerticalHeadAngleOffset;

    /// <summary>
    /// Every field is assigned so that ReferenceSpeed is the only value a caller must supply; the
    /// vectors start at default and FingerBasePose at null.
    /// </summary>
    public LocomotionGaitParameters(float referenceSpeed)
    {
      ReferenceSpeed = referenceSpeed;

      VelocityIncreaseSmoothTime = 0;
      VelocityDecreaseSmoothTime = 0;
      MinOpposingProgress = 0;
      FootTravelDistance = 0;
      FootSidewaysDistanceRatio = 0;
      FootBackwardsDistanceRatio = 0;
      FootMaxAngle = 0;
      FootTurnInfluence = 0;
      Offset = default;

      FootStepUpHeight = 0;
      FootStepDownHeight = 0;
      FootStepUpPow = 0;
      FootStepDownPow = 0;
      FootStepUpVelocityMultiplier = 0;
      FootStepUpVelocityVerticalRatio = 0;
      FootGroundAngle = 0;
      FootGroundPow = 0;
      FootStepUpAngularVelocityMultiplier = 0;
      FootStepDownAngle = 0;

      HandForwardForce = 0;
      HandBackwardForce = 0;
      HandDrag = 0;
      HandSwingDistance = 0;
      HandOffset = default;
      HandDirectionCenterOffset = default;
      HandSwingDirection = default;
      HandSwingArcPeak = default;
      FingerBasePose = null;
      FingerCurlOffset = 0;
      FingerCurlSwayMagnitude = 0;
      FingerCurlSwaySpeed = 0;
      FingerCurlVariationMagnitude = 0;
      FingerCurlVariationSpeed = 0;

      HeadSmoothingSpeed = 0;
      HeadHorizontalBobOffset = 0;
      HeadHorizontalBobAngle = 0;
      HeadVerticalBobOffset = 0;
      HeadVerticalBobAngle = 0;
      VerticalHeadAngleOffset = 0;
    }

    /// <summary>
    /// Unclamped blend: lerp 0 gives from, 1 gives to, and 1.5 with FootTravelDistance 0.4 and 0.6
    /// gives 0.4 + 1.5 × 0.2 = 0.7.
    /// </summary>
    public static LocomotionGaitParameters Lerp(LocomotionGaitParameters from, LocomotionGaitParameters to, float lerp)
    {
      // ReferenceSpeed is blended first because it can only be passed to the constructor; the
      // initializer then overwrites the zeroed fields.
      float referenceSpeed = MathX.LerpUnclamped(from.ReferenceSpeed, to.ReferenceSpeed, lerp);
      // HandSwingDirection uses Slerp and HandSwingArcPeak uses SlerpWithMagnitude, while every
      // other value is a plain LerpUnclamped; FingerBasePose is absent, so it stays null.
      return new(referenceSpeed)
      {
        VelocityIncreaseSmoothTime = MathX.LerpUnclamped(from.VelocityIncreaseSmoothTime, to.VelocityIncreaseSmoothTime, lerp),
        VelocityDecreaseSmoothTime = MathX.LerpUnclamped(from.VelocityDecreaseSmoothTime, to.VelocityDecreaseSmoothTime, lerp),
        MinOpposingProgress = MathX.LerpUnclamped(from.MinOpposingProgress, to.MinOpposingProgress, lerp),
        FootTravelDistance = MathX.LerpUnclamped(from.FootTravelDistance, to.FootTravelDistance, lerp),
        FootSidewaysDistanceRatio = MathX.LerpUnclamped(from.FootSidewaysDistanceRatio, to.FootSidewaysDistanceRatio, lerp),
        FootBackwardsDistanceRatio = MathX.LerpUnclamped(from.FootBackwardsDistanceRatio, to.FootBackwardsDistanceRatio, lerp),
        FootMaxAngle = MathX.LerpUnclamped(from.FootMaxAngle, to.FootMaxAngle, lerp),
        FootTurnInfluence = MathX.LerpUnclamped(from.FootTurnInfluence, to.FootTurnInfluence, lerp),
        Offset = MathX.LerpUnclamped(from.Offset, to.Offset, lerp),

        FootStepUpHeight = MathX.LerpUnclamped(from.FootStepUpHeight, to.FootStepUpHeight, lerp),
        FootStepDownHeight = MathX.LerpUnclamped(from.FootStepDownHeight, to.FootStepDownHeight, lerp),
        FootStepUpPow = MathX.LerpUnclamped(from.FootStepUpPow, to.FootStepUpPow, lerp),
        FootStepDownPow = MathX.LerpUnclamped(from.FootStepDownPow, to.FootStepDownPow, lerp),
        FootStepUpVelocityMultiplier = MathX.LerpUnclamped(from.FootStepUpVelocityMultiplier, to.FootStepUpVelocityMultiplier, lerp),
        FootStepUpVelocityVerticalRatio = MathX.LerpUnclamped(from.FootStepUpVelocityVerticalRatio, to.FootStepUpVelocityVerticalRatio, lerp),
        FootGroundAngle = MathX.LerpUnclamped(from.FootGroundAngle, to.FootGroundAngle, lerp),
        FootGroundPow = MathX.LerpUnclamped(from.FootGroundPow, to.FootGroundPow, lerp),
        FootStepUpAngularVelocityMultiplier = MathX.LerpUnclamped(from.FootStepUpAngularVelocityMultiplier, to.FootStepUpAngularVelocityMultiplier, lerp),
        FootStepDownAngle = MathX.LerpUnclamped(from.FootStepDownAngle, to.FootStepDownAngle, lerp),

        HandForwardForce = MathX.LerpUnclamped(from.HandForwardForce, to.HandForwardForce, lerp),
        HandBackwardForce = MathX.LerpUnclamped(from.HandBackwardForce, to.HandBackwardForce, lerp),
        HandDrag = MathX.LerpUnclamped(from.HandDrag, to.HandDrag, lerp),
        HandSwingDistance = MathX.LerpUnclamped(from.HandSwingDistance, to.HandSwingDistance, lerp),
        HandOffset = MathX.LerpUnclamped(from.HandOffset, to.HandOffset, lerp),
        HandDirectionCenterOffset = MathX.LerpUnclamped(from.HandDirectionCenterOffset, to.HandDirectionCenterOffset, lerp),
        HandSwingDirection = MathX.Slerp(from.HandSwingDirection, to.HandSwingDirection, lerp),
        HandSwingArcPeak = MathX.SlerpWithMagnitude(from.HandSwingArcPeak, to.HandSwingArcPeak, lerp),
        FingerCurlOffset = MathX.LerpUnclamped(from.FingerCurlOffset, to.FingerCurlOffset, lerp),
        FingerCurlSwayMagnitude = MathX.LerpUnclamped(from.FingerCurlSwayMagnitude, to.FingerCurlSwayMagnitude, lerp),
        FingerCurlSwaySpeed = MathX.LerpUnclamped(from.FingerCurlSwaySpeed, to.FingerCurlSwaySpeed, lerp),
        FingerCurlVariationMagnitude = MathX.LerpUnclamped(from.FingerCurlVariationMagnitude, to.FingerCurlVariationMagnitude, lerp),
        FingerCurlVariationSpeed = MathX.LerpUnclamped(from.FingerCurlVariationSpeed, to.FingerCurlVariationSpeed, lerp),

        HeadSmoothingSpeed = MathX.LerpUnclamped(from.HeadSmoothingSpeed, to.HeadSmoothingSpeed, lerp),
        HeadHorizontalBobOffset = MathX.LerpUnclamped(from.HeadHorizontalBobOffset, to.HeadHorizontalBobOffset, lerp),
        HeadHorizontalBobAngle = MathX.LerpUnclamped(from.HeadHorizontalBobAngle, to.HeadHorizontalBobAngle, lerp),
        HeadVerticalBobOffset = MathX.LerpUnclamped(from.HeadVerticalBobOffset, to.HeadVerticalBobOffset, lerp),
        HeadVerticalBobAngle = MathX.LerpUnclamped(from.HeadVerticalBobAngle, to.HeadVerticalBobAngle, lerp),
        VerticalHeadAngleOffset = MathX.LerpUnclamped(from.VerticalHeadAngleOffset, to.VerticalHeadAngleOffset, lerp)
      };
    }
  }
}
