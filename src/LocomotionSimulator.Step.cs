using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public partial class LocomotionSimulator
{
    /// <summary>
    /// A simulator starts with three gaits: standing, walking and running. The animation
    /// configuration copies them as its defaults.
    /// </summary>
    public LocomotionSimulator()
    {
        SetGaitParameters(new List<LocomotionGaitParameters>
        {
            DefaultGait(0f, 0.3f, 0.05f, 0f),
            DefaultGait(1.4f, 0.7f, 0.1f, 0.15f),
            DefaultGait(4f, 1.4f, 0.2f, 0.3f),
        });
    }

    private static LocomotionGaitParameters DefaultGait(float referenceSpeed, float footTravelDistance, float footStepUpHeight, float handSwingDistance)
    {
        return new LocomotionGaitParameters(referenceSpeed)
        {
            VelocityIncreaseSmoothTime = 0.2f,
            VelocityDecreaseSmoothTime = 0.4f,
            MinOpposingProgress = 0.5f,
            FootTravelDistance = footTravelDistance,
            FootSidewaysDistanceRatio = 0.5f,
            FootBackwardsDistanceRatio = 0.7f,
            FootMaxAngle = 30f,
            FootTurnInfluence = 1f,
            FootStepUpHeight = footStepUpHeight,
            FootStepDownHeight = 0.3f,
            FootStepUpPow = 1f,
            FootStepDownPow = 1f,
            HandSwingDistance = handSwingDistance,
            HeadSmoothingSpeed = 10f,
        };
    }

    /// <summary>
    /// One simulation step: the body moved by the given data (in the space of the body before the
    /// step). The velocities and the gait are updated, planted feet stay where they stand while the
    /// body moves over them, a foot steps once it falls too far behind its target, and the hands
    /// swing against their opposing feet.
    /// </summary>
    public void Update(in MoveData data)
    {
        if (data.deltaTime <= 0f)
            return;

        CurrentPositionVelocity = data.positionDelta / data.deltaTime;
        CurrentVelocity = data.distanceDelta / data.deltaTime;
        floatQ rotationDelta = data.rotationDelta;
        floatQ identity = floatQ.Identity;
        CurrentAngularVelocity = MathX.Pow(ref rotationDelta, 1f / data.deltaTime);
        CurrentAngularVelocityMagnitude = MathX.Angle(ref identity, ref rotationDelta) / data.deltaTime;

        // Speeding up and slowing down each smooth over the current gait's own time.
        float smoothTime = CurrentVelocity > SmoothVelocity ? CurrentParameters.VelocityIncreaseSmoothTime : CurrentParameters.VelocityDecreaseSmoothTime;
        SmoothVelocity = smoothTime <= 0f ? CurrentVelocity : MathX.Lerp(SmoothVelocity, CurrentVelocity, data.deltaTime / smoothTime);
        ComputeActualParameters();

        State = LocomotionState.OnGround;
        foreach (LocomotionFoot foot in _feet)
            foot.Step(data);
        foreach (LocomotionHand hand in _hands)
            hand.Step(data);

        bool planted = true;
        foreach (LocomotionFoot foot in _feet)
            planted &= foot.CurrentState == LocomotionFoot.State.HasFooting;
        IsStandingStill = planted && SmoothVelocity < StillVelocityThreshold;
    }
}
