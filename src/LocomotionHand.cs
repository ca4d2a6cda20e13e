/*
 * Holds one arm's state for a locomotion simulator: shoulder pose, arm length, horizontal hand
 * offset, current hand pose, target and velocity, a reference foot, and finger pose lists. Gait
 * settings are read from the simulator's CurrentParameters on each access. Initialize places the
 * hand at its resting pose and aims the target there, and GetFingerPoses copies the finger lists
 * out.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public partial class LocomotionHand
{
  private float _handSwayProgress;
  private float _handSwaySpeedProgress;
  private float3 _handSwaySeed;
  private float _handSwaySpeedSeed;
  private float3 _lastReferenceFootPose;

  public LocomotionSimulator Simulator { get; private set; }
  public LocomotionGaitParameters Params => Simulator.CurrentParameters;

  public string Name { get; private set; }
  public Renderite.Shared.Chirality FingerChirality { get; private set; }

  public float3 ShoulderPosition { get; set; }
  public floatQ ShoulderRotation { get; set; }
  public bool IsShoulderPoseDirect { get; set; }
  public float HandHorizontalOffset { get; set; }

  public float ArmLength { get; set; }

  public LocomotionFoot ReferenceFoot { get; private set; }

  public float3 Position { get; set; }
  public floatQ Rotation { get; set; }

  public float3 TargetPose { get; set; }

  public float3 Velocity { get; set; }

  public float SwingLerp { get; private set; }

  List<float3> _fingerPositions;
  List<floatQ> _fingerRotations;
  float[] _fingerCurlVariationSeeds;

  float _fingerCurlSwayProgress;
  float _fingerCurlVariationProgress;

  /// <summary>
  /// Only the position list is checked; the rotation list is not consulted.
  /// </summary>
  public bool FingersTracking => _fingerPositions.Count > 0;

  public void Initialize()
  {
    // Position is set before ComputeRotation runs, and TargetPose copies it afterwards so target
    // and position match at start.
    this.Position = this.ActualRestingPose;
    this.ComputeRotation();
    this.TargetPose = Position;
  }

  public void GetFingerPoses(List<float3> positions, List<floatQ> rotations)
  {
    // Appends rather than replaces, so callers clear their lists first if they want only this
    // hand's fingers; a null list is skipped.
    positions?.AddRange(_fingerPositions);
    rotations?.AddRange(_fingerRotations);
  }
}
