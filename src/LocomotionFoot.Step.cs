using Elements.Core;

namespace FenrefenEngine;

public partial class LocomotionFoot
{
  /// <summary>
  /// One simulation step of the foot. A planted foot keeps its place in the world, so in the body's
  /// space it moves back by the body's movement. Once it is too far from its target (or turned too
  /// far from it) it steps, unless the opposing foot is in the air; a step lasts the shorter the
  /// faster the body goes, and landing raises AcquiredFooting.
  /// </summary>
  internal void Step(in LocomotionSimulator.MoveData data)
  {
    float3 lastPosition = Position;
    BasePosition = data.invRotationDelta * (BasePosition - data.positionDelta);
    BaseRotation = data.invRotationDelta * BaseRotation;
    SourcePosition = data.invRotationDelta * (SourcePosition - data.positionDelta);
    SourceRotation = data.invRotationDelta * SourceRotation;
    UpdateTargetPose(data);

    if (CurrentState == State.HasFooting)
    {
      FootingTime += data.deltaTime;
      float distance = ReferenceDistance(BasePosition, TargetPosition);
      float angle = ReferenceAngle(BaseRotation, TargetRotation);
      WantsToMove = distance > Simulator.StillFootForwardsMaxDistance || angle > Params.FootMaxAngle;
      MovePriority = distance + angle / MathX.Max(Params.FootMaxAngle, 1f) * Simulator.StillFootForwardsMaxDistance;
      // Of two feet that want to move, the one further behind goes first.
      bool opposingAllows = OpposingFoot == null || (OpposingFoot.CurrentState == State.HasFooting && (!OpposingFoot.WantsToMove || OpposingFoot.MovePriority <= MovePriority));
      if (WantsToMove && opposingAllows)
      {
        CurrentState = State.IsTravelling;
        SourcePosition = BasePosition;
        SourceRotation = BaseRotation;
        TravelProgress = 0f;
        TravellingTime = 0f;
      }
    }
    else if (CurrentState == State.IsTravelling)
    {
      TravellingTime += data.deltaTime;
      float stepLength = MathX.Max(Params.FootTravelDistance * 0.5f, 0.1f);
      TravelProgress += data.deltaTime * MathX.Max(Simulator.SmoothVelocity, Simulator.MinFullTravelDistanceSpeed) / stepLength;
      if (TravelProgress >= 1f)
      {
        TravelProgress = 1f;
        BasePosition = TargetPosition;
        BaseRotation = TargetRotation;
        CurrentState = State.HasFooting;
        WantsToMove = false;
        FootingTime = 0f;
        AcquiredFooting?.Invoke(this, false);
      }
    }
    else if (CurrentState == State.InAir && Simulator.State == LocomotionState.OnGround)
    {
      BasePosition = TargetPosition;
      BaseRotation = TargetRotation;
      CurrentState = State.HasFooting;
      FootingTime = 0f;
      AcquiredFooting?.Invoke(this, true);
    }

    UpdateFinalPose(data);
    Velocity = (Position - lastPosition) / data.deltaTime;
  }
}
