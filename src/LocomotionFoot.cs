/*
 * Holds one foot's state for a locomotion simulator: current, base, resting, source and target
 * poses, step timing, and a link to the opposing foot of the same simulator. Gait settings are
 * read from the simulator's CurrentParameters on each access. UpdateTargetPose refreshes the
 * target, smoothing and re-raycasting it while the foot is off its footing and passing it straight
 * through while planted. UpdateFinalPose then produces Position and Rotation from the simulator
 * state, except that an overridden foot is only switched back to HasFooting or InAir, with no pose
 * computed that call.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public partial class LocomotionFoot
{
  public LocomotionSimulator Simulator { get; private set; }
  /// <summary>
  /// Read through the simulator on every access, so Simulator must be set before anything reads
  /// Params.
  /// </summary>
  public LocomotionGaitParameters Params => Simulator.CurrentParameters;

  /// <summary>
  /// The resting pose is randomized first because the base pose is copied from RestingPosition;
  /// rotation starts at identity rather than at RestingRotation.
  /// </summary>
  public void Initialize()
  {
    this.RandomizeRestingPose();
    this.BasePosition = this.RestingPosition;
    this.BaseRotation = floatQ.Identity;
    this.Position = this.BasePosition;
    this.Rotation = this.BaseRotation;
  }

  public string Name { get; private set; }

  public LocomotionFoot OpposingFoot { get; private set; }

  public float3 OpposingFootReferencePosition { get; private set; }
  public floatQ OpposingFootReferenceRotation { get; private set; }
  public float OpposingFootReferenceDistance { get; private set; }
  public float OpposingFootReferenceAngle { get; private set; }
  public bool OpposingFootReferenceCalculated { get; private set; }
  public floatQ OpposingFootSourceRotation { get; private set; }

  public float3 Position { get; set; }
  public floatQ Rotation { get; set; }

  public float3 BasePosition { get; set; }
  public floatQ BaseRotation { get; set; }

  public float3 RestingPosition { get; private set; }
  public floatQ RestingRotation { get; private set; }

  public float3 BaseRestingPosition { get; set; }
  public floatQ BaseRestingRotation { get; set; }
  public bool WantsToMove { get; private set; }
  public float MovePriority { get; private set; }
  public float FootingTime { get; private set; }
  public float TravellingTime { get; private set; }
  public State CurrentState { get; private set; }
  public float TravelProgress { get; private set; }

  public float3 SourcePosition { get; private set; }
  public floatQ SourceRotation { get; private set; }

  public float3 TargetPosition { get; private set; }
  public floatQ TargetRotation { get; private set; }

  public float3 Velocity { get; private set; }

  public bool IsFollowingOpposing { get; private set; }

  public event LocomotionFootingEventHandler AcquiredFooting;

  /// <summary>
  /// Null clears the link; a foot from another simulator is rejected with ArgumentException, so
  /// both feet share one simulator and its parameters.
  /// </summary>
  internal void SetOpposingFoot(LocomotionFoot foot)
  {
    if (foot == null)
    {
      this.OpposingFoot = null;
      return;
    }

    if (foot.Simulator != Simulator)
    {
      throw new ArgumentException("Opposing foot must belong to the same simulator");
    }

    this.OpposingFoot = foot;
  }

  /// <summary>
  /// Null means no inertia speed is set; CalculateTravelProgressVelocity fills it and
  /// IsContinuingWithInertia reports whether it is set.
  /// </summary>
  float? _travelProgressVelocity;

  private float _opposingFootTravelProgressOffset;
  private float _footAngle;
  private float _footAngularVelocity;
  private float _footGroundLerp;
  private float _actualFootAngle;
  private float3 _footLiftOffPos;
  private float3 _footLiftOffVelocity;
  private float _floatingAngleProgress;
  private float3 _floatingPositionProgress;

  private void CalculateTravelProgressVelocity()
  {
    // Average progress per second so far, floored at the simulator's MinimumTravelSpeed; e.g.
    // progress 0.4 after 0.5 s gives 0.8, but with a minimum of 1 the result is 1.
    _travelProgressVelocity = MathX.Max(TravelProgress / TravellingTime, Simulator.MinimumTravelSpeed);
  }

  public bool IsContinuingWithInertia => _travelProgressVelocity != null;

  public float InAirOffsetMultiplier { get; private set; }

  private void TransitionToInAir()
  {
    // Clears every step counter and timer and snapshots the base pose as the source, so a later
    // step starts from the base pose held at this moment.
    CurrentState = State.InAir;
    WantsToMove = false;
    TravelProgress = 0;
    FootingTime = 0;
    TravellingTime = 0;
    MovePriority = 0;
    SourcePosition = BasePosition;
    SourceRotation = BaseRotation;
  }

  private void CalculateOpposingReference(LocomotionSimulator.MoveData data)
  {
    // A reference is taken only from a planted opposing foot; otherwise the Calculated flag is
    // cleared and the previous reference values are left as they were.
    if (OpposingFoot == null || OpposingFoot.CurrentState != State.HasFooting)
    {
      OpposingFootReferenceCalculated = false;
      return;
    }

    OpposingFootSourceRotation = OpposingFoot.SourceRotation;
    // Computes where the opposing foot would be placed now, then measures the horizontal distance
    // and angle between its base pose and that raw target.
    OpposingFoot.ComputeRawTargetPose(data, out float3 referencePosition, out floatQ referenceRotation);
    OpposingFootReferencePosition = referencePosition;
    OpposingFootReferenceRotation = referenceRotation;
    OpposingFootReferenceDistance = ReferenceDistance(this.OpposingFoot.BasePosition, OpposingFootReferencePosition);
    OpposingFootReferenceAngle = ReferenceAngle(this.OpposingFoot.BaseRotation, OpposingFootReferenceRotation);
    OpposingFootReferenceCalculated = true;
  }

  private float ReferenceDistance(float3 a, float3 b)
  {
    // Only x and z count, so height is ignored; e.g. (0,0,0) and (3,5,4) are 5 apart.
    float2 ab = a.xz;
    float2 cd = b.xz;

    return MathX.Distance(ab, cd);
  }

  internal void UpdateTargetPose(in LocomotionSimulator.MoveData data)
  {
    ComputeRawTargetPose(data, out float3 actualTargetPosition, out floatQ actualTargetRotation);

    // if we are traveling, apply lerp clamps
    if (CurrentState != State.HasFooting)
    {
      // The blend factor scales with frame time, e.g. deltaTime 0.02 and TargetPosChangeSpeed 5
      // give 0.1; the smoothing state lives in the _intermediate fields between calls, and the
      // rotation is renormalized after blending.
      float lerp = data.deltaTime * Simulator.TargetPosChangeSpeed;
      this.TargetPosition = MathX.SmoothLerp(TargetPosition, actualTargetPosition, ref _intermediateTargetPos, lerp);
      this.TargetRotation = MathX.SmoothSlerp(TargetRotation, actualTargetRotation, ref _intermediateTargetRot, lerp).Normalized;

      // Recompute raycast
      var tuple = RaycastPose(TargetPosition, TargetRotation);
      // The smoothed pose is re-projected by RaycastPose, which returns position and rotation as a
      // tuple.
      this.TargetPosition = tuple.Item1;
      this.TargetRotation = tuple.Item2;
    }
    else
    {
      // If we are on the ground, pass on the target location directly
      this.TargetPosition = actualTargetPosition;
      this.TargetRotation = actualTargetRotation;

      // Also make sure to reset the lerp target for when this foot needs to move
      this._intermediateTargetPos = this.TargetPosition;
      this._intermediateTargetRot = this.TargetRotation;
    }
  }

  private floatQ _intermediateTargetRot;
  private float3 _intermediateTargetPos;

  internal void UpdateFinalPose(in LocomotionSimulator.MoveData data)
  {
    // An overridden foot only changes state here: OnGround maps to HasFooting and InAir or
    // HandsOnly to InAir, any other simulator state throws, and the return skips both pose output
    // and the tilt offset.
    if (CurrentState == State.Overriden)
    {
      switch (Simulator.State)
      {
        case LocomotionState.OnGround:
          CurrentState = State.HasFooting;
          break;

        case LocomotionState.InAir:
        case LocomotionState.HandsOnly:
          CurrentState = State.InAir;
          break;

        default:
          throw new NotImplementedException($"Simulator state handling not implemented: {Simulator.State}");
      }

      return;
    }
    else
    {
      // On ground the full pose is computed; in air or hands-only the foot copies its base pose;
      // any other state leaves the pose unchanged.
      switch (Simulator.State)
      {
        case LocomotionState.OnGround:
          UpdateFinalPoseOnGround(data);
          break;

        case LocomotionState.InAir:
        case LocomotionState.HandsOnly:
          this.Position = this.BasePosition;
          this.Rotation = this.BaseRotation;
          break;
      }
    }

    // The tilt offset is applied after either branch of the switch.
    OffsetPositionByTilt();
  }

  public enum State
  {
    HasFooting,
    IsTravelling,
    InAir,
    Overriden,
  }
}
