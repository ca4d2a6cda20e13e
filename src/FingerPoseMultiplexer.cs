/*
 * Follows one of several finger pose sources, picked by Index, and eases this processor's output
 * toward it over time instead of switching at once. UpdatePoses treats an out-of-range Index or an
 * empty slot as no tracking. Otherwise ComputeData reads the chosen source for each hand,
 * interpolates the previous output toward it in hierarchy form and writes the result back in
 * place.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Users/Common Avatar System/Fingers")]
public class FingerPoseMultiplexer : FingerPoseProcessor
{
    public readonly Sync<int> Index;
    public readonly Sync<float> InterpolationSpeed;

    public readonly SyncRefList<IFingerPoseSourceComponent> Sources;

    protected override void OnAwake()
    {
        base.OnAwake();
        // This is the default easing rate, which ComputeData multiplies by the frame time.
        InterpolationSpeed.Value = 10f;
    }

    protected override void UpdatePoses()
    {
        IFingerPoseSourceComponent? target = null;
        // Negative or too-large indices leave target null rather than throwing.
        if (Index.Value >= 0 && Index.Value < Sources.Count)
        {
            target = Sources[Index.Value];
        }

        if (target is null)
        {
            _isTrackingLeft = false;
            _isTrackingRight = false;
            _metacarpals = false;
        }
        else
        {
            _isTrackingLeft = target.AreFingersTracking(Chirality.Left);
            _isTrackingRight = target.AreFingersTracking(Chirality.Right);
            _metacarpals = target.TracksMetacarpals;
        }

        var targetPositions = Pool.BorrowList<float3>();
        var targetRotations = Pool.BorrowList<floatQ>();

        if (_isTrackingLeft)
        {
            ComputeData(Chirality.Left, target, targetPositions, targetRotations);
        }

        if (_isTrackingRight)
        {
            ComputeData(Chirality.Right, target, targetPositions, targetRotations);
        }

        Pool.Return(ref targetPositions);
        Pool.Return(ref targetRotations);
    }

    private void ComputeData(Chirality side, IFingerPoseSource target, List<float3> targetPositions,
        List<floatQ> targetRotations)
    {
        // Read data
        target.GetFingerData(side, targetPositions, targetRotations);

        GetData(side, out var currentPositions, out var currentRotations);
        // The stored output is resized to the target's counts so both lists match, but
        // InterpolatePoses still throws unless each side carries 24 rotations.
        currentPositions.EnsureExactCount(targetPositions.Count);
        currentRotations.EnsureExactCount(targetRotations.Count);

        // Lerp if we can
        FingerPoseHelper.TransformPosesToHierarchy(currentPositions, currentRotations);
        FingerPoseHelper.TransformPosesToHierarchy(targetPositions, targetRotations);
        // The current pose is both the start and the destination. With Time.Delta 0.016 and speed
        // 10, each frame moves 0.16 of the remaining distance, while a Delta of 0.2 gives 2, which
        // clamps to 1 and snaps to the target.
        FingerPoseHelper.InterpolatePoses(currentPositions, currentRotations, targetPositions,
            targetRotations, MathX.Clamp01(Time.Delta * InterpolationSpeed), currentPositions, currentRotations);
        FingerPoseHelper.TransformPosesToFlat(currentPositions, currentRotations);

        // Avoid funny rotation bugs
        for (int i = 0; i < currentRotations.Count; i++)
        {
            currentRotations[i] = currentRotations[i].FastNormalized;
        }

        targetPositions.Clear();
        targetRotations.Clear();
    }
}
