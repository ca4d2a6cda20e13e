/*
 * Groups a biped's two feet and two hands into readonly structs and writes their symmetric resting
 * setup. Each Set method mirrors one layout across the x axis: the left side gets the negative
 * half of the separation and the right side the positive half. The structs hold references to foot
 * and hand class instances, so the setters change those shared objects even though the structs
 * themselves are readonly.
 */
using System.Data.Common;
using Elements.Core;

namespace FenrefenEngine
{
  public readonly struct LocomotionBipedFeet(LocomotionFoot left, LocomotionFoot right)
  {
    public readonly LocomotionFoot left = left;
    public readonly LocomotionFoot right = right;

    public void SetRestingPosition(float separation, float backwardsOffset)
    {
      // Example: separation 0.3 gives half 0.15, so the feet rest at x = -0.15 and x = 0.15, and
      // backwardsOffset 0.1 puts both at z = -0.1.
      float half = separation * 0.5f;

      left.BaseRestingPosition = new float3(-half, 0, -backwardsOffset);
      right.BaseRestingPosition = new float3(half, 0, -backwardsOffset);

      left.BaseRestingRotation = floatQ.Identity;
      right.BaseRestingRotation = floatQ.Identity;
    }
  }

  public readonly struct LocomotionBipedHands(LocomotionHand left, LocomotionHand right)
  {
    public readonly LocomotionHand left = left;
    public readonly LocomotionHand right = right;

    public void SetRestingPosition(float shoulderSeparation, float shoulderHeight, float shoulderOffset, float armLength, float handOffset)
    {
      // Example: shoulderSeparation 0.4 puts the shoulders at x = -0.2 and x = 0.2, both at the
      // same height and forward offset.
      float half = shoulderSeparation * 0.5f;

      left.ShoulderPosition = new float3(-half, shoulderHeight, shoulderOffset);
      // Each shoulder faces down with its up axis pointing outward on its own side, so the two
      // rotations mirror each other.
      left.ShoulderRotation = floatQ.LookRotation(float3.Down, float3.Left);
      left.IsShoulderPoseDirect = false;

      right.ShoulderPosition = new float3(half, shoulderHeight, shoulderOffset);
      right.ShoulderRotation = floatQ.LookRotation(float3.Down, float3.Right);
      right.IsShoulderPoseDirect = false;

      left.ArmLength = armLength;
      right.ArmLength = armLength;

      left.HandHorizontalOffset = handOffset;
      right.HandHorizontalOffset = handOffset;
    }
  }

  public readonly struct LocomotionBiped(in LocomotionBipedFeet feet, in LocomotionBipedHands hands)
  {
    public readonly LocomotionBipedFeet feet = feet;
    public readonly LocomotionBipedHands hands = hands;
  }
}
