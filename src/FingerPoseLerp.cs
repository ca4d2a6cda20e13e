/*
 * Blends two finger pose sources into this processor's per-hand output, giving A at Lerp 0 and B
 * at Lerp 1. UpdatePoses decides which hands and whether metacarpals are tracked. For each tracked
 * hand, ComputeData reads both sources into pooled scratch lists, converts them to hierarchy form,
 * interpolates with FingerPoseHelper.InterpolatePoses and converts the result back to flat form in
 * the lists from GetData.
 */
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class FingerPoseLerp : FingerPoseProcessor
{
    public readonly SyncRef<IFingerPoseSourceComponent> A;
    public readonly SyncRef<IFingerPoseSourceComponent> B;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Lerp;

    protected override void UpdatePoses()
    {
        // Flags are cleared first so that a missing A or B leaves both hands reported as
        // untracked.
        _isTrackingLeft = false;
        _isTrackingRight = false;
        _metacarpals = false;

        var aSource = A.Target;
        var bSource = B.Target;

        if (aSource is null || bSource is null)
        {
            return;
        }

        // A hand or its metacarpals count as tracked only when both sources report them.
        _metacarpals = aSource.TracksMetacarpals && bSource.TracksMetacarpals;
        _isTrackingLeft = aSource.AreFingersTracking(Chirality.Left) && bSource.AreFingersTracking(Chirality.Left);
        _isTrackingRight = aSource.AreFingersTracking(Chirality.Right) && bSource.AreFingersTracking(Chirality.Right);

        // The same four scratch lists serve both hands, and ComputeData empties them at the end of
        // each pass.
        var aPositions = Pool.BorrowList<float3>();
        var aRotations = Pool.BorrowList<floatQ>();
        var bPositions = Pool.BorrowList<float3>();
        var bRotations = Pool.BorrowList<floatQ>();

        if (_isTrackingLeft)
        {
            ComputeData(Chirality.Left, aSource, bSource, aPositions, aRotations, bPositions, bRotations);
        }

        if (_isTrackingRight)
        {
            ComputeData(Chirality.Right, aSource, bSource, aPositions, aRotations, bPositions, bRotations);
        }

        Pool.Return(ref aPositions);
        Pool.Return(ref aRotations);
        Pool.Return(ref bPositions);
        Pool.Return(ref bRotations);
    }

    private void ComputeData(Chirality side, IFingerPoseSource a, IFingerPoseSource b, List<float3> aPositions,
        List<floatQ> aRotations, List<float3> bPositions, List<floatQ> bRotations)
    {
        // Read data
        a.GetFingerData(side, aPositions, aRotations);
        b.GetFingerData(side, bPositions, bRotations);

        // Metacarpal positions are kept only when A supplied some and B supplied the same number,
        // so 24 and 24 qualifies but 24 and 0 does not.
        bool hasMetacarpals = aPositions.Count > 0 && aPositions.Count == bPositions.Count;

        GetData(side, out var positions, out var rotations);

        positions.EnsureExactCount(hasMetacarpals ? aPositions.Count : 0);
        rotations.EnsureExactCount(aRotations.Count);

        // Interpolate
        FingerPoseHelper.TransformPosesToHierarchy(aPositions, aRotations);
        FingerPoseHelper.TransformPosesToHierarchy(bPositions, bRotations);
        // Positions blend unclamped and rotations by slerp, so with Lerp 0.25 a position becomes A
        // + 0.25 × (B − A).
        FingerPoseHelper.InterpolatePoses(aPositions, aRotations, bPositions, bRotations, Lerp, positions, rotations);
        FingerPoseHelper.TransformPosesToFlat(positions, rotations);

        aPositions.Clear();
        aRotations.Clear();
        bPositions.Clear();
        bRotations.Clear();
    }
}
