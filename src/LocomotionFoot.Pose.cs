using System;
using Elements.Core;

namespace FenrefenEngine;

public partial class LocomotionFoot
{
  public LocomotionFoot(LocomotionSimulator simulator, string name)
  {
    Simulator = simulator;
    Name = name;
  }

  /// <summary>
  /// Varies the resting pose a little around the base one (up to 1 cm across the ground and 5
  /// degrees of turn), so a standing body doesn't look set out with a ruler.
  /// </summary>
  private void RandomizeRestingPose()
  {
    RestingPosition = BaseRestingPosition + new float3(RandomX.Range(-0.01f, 0.01f), 0f, RandomX.Range(-0.01f, 0.01f));
    RestingRotation = BaseRestingRotation * floatQ.AxisAngle(float3.Up, RandomX.Range(-5f, 5f));
  }

  /// <summary>
  /// Where the foot would step now: its resting pose moved half a stride ahead in the direction
  /// the body moves (not at all while it stands), turned with the body and set onto the ground.
  /// </summary>
  private void ComputeRawTargetPose(in LocomotionSimulator.MoveData data, out float3 position, out floatQ rotation)
  {
    float3 stride = data.positionDir * (Params.FootTravelDistance * 0.5f);
    floatQ turn = MathX.Slerp(floatQ.Identity, data.rotationDelta, Params.FootTurnInfluence);
    (position, rotation) = RaycastPose(RestingPosition + stride, turn * RestingRotation);
  }

  /// <summary>
  /// Angle in degrees between two foot rotations.
  /// </summary>
  private float ReferenceAngle(floatQ a, floatQ b)
  {
    return MathX.Angle(in a, in b);
  }

  /// <summary>
  /// The pose set onto the ground: cast down from a step up above it to a step down below; on a hit
  /// the foot stands on the hit point with its up along the surface. Without a hit (or any
  /// environment) the pose is kept.
  /// </summary>
  private (float3, floatQ) RaycastPose(float3 position, floatQ rotation)
  {
    LocomotionEnvironmentRaycastHandler raycast = Simulator.EnvironmentRaycast;
    float up = Params.FootStepUpHeight;
    RaycastHit? hit = raycast?.Invoke(position + float3.Up * up, float3.Down, up + Params.FootStepDownHeight);
    if (!hit.HasValue)
    {
      return (position, rotation);
    }
    floatQ tilt = floatQ.FromToRotation(float3.Up, hit.Value.Normal);
    return (hit.Value.Point, tilt * rotation);
  }

  /// <summary>
  /// A foot with footing stays on its base pose; a travelling one moves from where it left to its
  /// target along an arc that peaks at the step height halfway.
  /// </summary>
  private void UpdateFinalPoseOnGround(in LocomotionSimulator.MoveData data)
  {
    if (CurrentState != State.IsTravelling)
    {
      Position = BasePosition;
      Rotation = BaseRotation;
      return;
    }
    float progress = MathX.Clamp01(TravelProgress);
    Position = MathX.Lerp(SourcePosition, TargetPosition, progress) + float3.Up * (MathX.Sin(progress * MathX.PI) * Params.FootStepUpHeight);
    Rotation = MathX.Slerp(SourceRotation, TargetRotation, progress);
  }

  /// <summary>
  /// Lifts the heel by the foot's current angle, turning the foot about its toe so the toe stays
  /// where it is.
  /// </summary>
  private void OffsetPositionByTilt()
  {
    if (_actualFootAngle == 0f)
    {
      return;
    }
    float3 toe = float3.Forward * Simulator.FootFrontDistance;
    floatQ tilted = Rotation * floatQ.AxisAngle(float3.Right, _actualFootAngle);
    Position += Rotation * toe - tilted * toe;
    Rotation = tilted;
  }

  /// <summary>
  /// Puts the foot at the pose for this update (planted by something else, such as a tracked
  /// foot); the next final pose update hands it back to the simulation.
  /// </summary>
  public void OverridePose(float3 position, floatQ rotation)
  {
    Position = position;
    Rotation = rotation;
    BasePosition = position;
    BaseRotation = rotation;
    CurrentState = State.Overriden;
  }
}
