using Elements.Core;

namespace FenrefenEngine;

public partial class LocomotionHand
{
  /// <summary>
  /// One simulation step of the hand: it swings forward as far as its opposing foot is ahead of
  /// where that foot rests (and back as far as it is behind), up to the gait's swing distance, and
  /// follows that pose at the target change speed.
  /// </summary>
  internal void Step(in LocomotionSimulator.MoveData data)
  {
    float swing = 0f;
    if (ReferenceFoot != null)
    {
      swing = MathX.Clamp((ReferenceFoot.Position.z - ReferenceFoot.RestingPosition.z) * Simulator.HandMotionTransfer, -Params.HandSwingDistance, Params.HandSwingDistance);
    }
    TargetPose = ActualRestingPose + float3.Forward * swing;
    float3 lastPosition = Position;
    Position = MathX.Lerp(Position, TargetPose, data.deltaTime * Simulator.TargetPosChangeSpeed);
    Velocity = (Position - lastPosition) / data.deltaTime;
    ComputeRotation();
  }
}
