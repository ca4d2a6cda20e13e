using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class LocomotionHand
{
  public LocomotionHand(LocomotionSimulator simulator, LocomotionFoot referenceFoot, Chirality fingerChirality, string name)
  {
    Simulator = simulator;
    ReferenceFoot = referenceFoot;
    FingerChirality = fingerChirality;
    Name = name;
    _fingerPositions = new List<float3>();
    _fingerRotations = new List<floatQ>();
    _fingerCurlVariationSeeds = new float[FingerPoseHelper.FINGER_SEGMENT_COUNT];
    for (int i = 0; i < _fingerCurlVariationSeeds.Length; i++)
    {
      _fingerCurlVariationSeeds[i] = RandomX.Value * 100f;
    }
  }

  /// <summary>
  /// Where the hand hangs at rest: an arm's length from the shoulder along the shoulder's forward
  /// (down), moved outward by the horizontal offset and by the gait's hand offset (mirrored for the
  /// left hand).
  /// </summary>
  public float3 ActualRestingPose
  {
    get
    {
      float side = FingerChirality == Chirality.Left ? -1f : 1f;
      float3 offset = Params.HandOffset;
      offset = new float3(offset.x * side, offset.y, offset.z);
      return ShoulderPosition + ShoulderRotation * float3.Forward * ArmLength + new float3(HandHorizontalOffset * side, 0f, 0f) + offset;
    }
  }

  /// <summary>
  /// Points the hand along the arm, from the shoulder to the hand, its back facing outward.
  /// </summary>
  private void ComputeRotation()
  {
    float3 direction = Position - ShoulderPosition;
    if (direction.SqrMagnitude <= 0f)
    {
      Rotation = ShoulderRotation;
      return;
    }
    float3 outward = FingerChirality == Chirality.Left ? float3.Left : float3.Right;
    Rotation = floatQ.LookRotation(direction.Normalized, outward);
  }
}
