using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public static partial class FingerPoseHelper
{
    /// <summary>
    /// The finger and segment of a pose list entry; entries run thumb first, each finger from its
    /// metacarpal to its tip, the same on both sides.
    /// </summary>
    private static BodyNode SegmentNode(int index) => BodyNode.LeftThumb_Metacarpal + index;

    /// <summary>
    /// Converts one hand's poses from the hand's space (flat) to each segment relative to the one
    /// before it in its finger (hierarchy); a metacarpal stays relative to the hand. Positions may
    /// be empty when metacarpals are not tracked.
    /// </summary>
    public static void TransformPosesToHierarchy(List<float3> positions, List<floatQ> rotations)
    {
        CheckArguments(positions, rotations, requirePositions: false);
        bool hasPositions = positions.Count > 0;
        // Children first, so every parent is still in hand space when its child is converted.
        for (int i = FINGER_SEGMENT_COUNT - 1; i >= 0; i--)
        {
            if (SegmentNode(i).GetFingerSegmentType() == FingerSegmentType.Metacarpal)
            {
                continue;
            }
            floatQ inverseParent = rotations[i - 1].Inverted;
            rotations[i] = inverseParent * rotations[i];
            if (hasPositions)
            {
                positions[i] = inverseParent * (positions[i] - positions[i - 1]);
            }
        }
    }

    /// <summary>
    /// The reverse of <see cref="TransformPosesToHierarchy"/>: every segment back in the hand's
    /// space.
    /// </summary>
    public static void TransformPosesToFlat(List<float3> positions, List<floatQ> rotations)
    {
        CheckArguments(positions, rotations, requirePositions: false);
        bool hasPositions = positions.Count > 0;
        for (int i = 0; i < FINGER_SEGMENT_COUNT; i++)
        {
            if (SegmentNode(i).GetFingerSegmentType() == FingerSegmentType.Metacarpal)
            {
                continue;
            }
            floatQ parent = rotations[i - 1];
            rotations[i] = parent * rotations[i];
            if (hasPositions)
            {
                positions[i] = positions[i - 1] + parent * positions[i];
            }
        }
    }

    /// <summary>
    /// Curls (about each segment's right axis) and splays (the proximal segment about its up axis)
    /// every finger by its angle in degrees; the poses must be in hierarchy form.
    /// </summary>
    public static void ModifyPose(List<float3> positions, List<floatQ> rotations,
        float thumbCurl, float indexCurl, float middleCurl, float ringCurl, float pinkyCurl,
        float thumbSplay, float indexSplay, float middleSplay, float ringSplay, float pinkySplay)
    {
        CheckArguments(positions, rotations, requirePositions: false);
        Entry entry = new Entry
        {
            thumbCurlRot = floatQ.AxisAngle(float3.Right, thumbCurl),
            indexCurlRot = floatQ.AxisAngle(float3.Right, indexCurl),
            middleCurlRot = floatQ.AxisAngle(float3.Right, middleCurl),
            ringCurlRot = floatQ.AxisAngle(float3.Right, ringCurl),
            pinkyCurlRot = floatQ.AxisAngle(float3.Right, pinkyCurl),
            thumbSplay = thumbSplay,
            indexSplay = indexSplay,
            middleSplay = middleSplay,
            ringSplay = ringSplay,
            pinkySplay = pinkySplay
        };
        for (int i = 0; i < FINGER_SEGMENT_COUNT; i++)
        {
            BodyNode node = SegmentNode(i);
            FingerSegmentType segment = node.GetFingerSegmentType();
            if (segment == FingerSegmentType.Metacarpal || segment == FingerSegmentType.Tip)
            {
                continue;
            }
            FingerType finger = node.GetFingerType();
            if (segment == FingerSegmentType.Proximal)
            {
                rotations[i] = rotations[i] * floatQ.AxisAngle(float3.Up, GetSplay(finger, ref entry));
            }
            rotations[i] = rotations[i] * GetCurlRotation(finger, ref entry);
        }
    }

    /// <summary>
    /// Spreads the fingers apart by the magnitude in degrees (pulls them together when negative):
    /// the index and thumb turn toward the thumb's side, the ring and pinky away from it, the
    /// middle finger stays. The side mirrors the direction.
    /// </summary>
    public static void ModifySplay(Chirality side, List<float3> positions, List<floatQ> rotations, float magnitude)
    {
        float sign = side == Chirality.Left ? 1f : -1f;
        float step = magnitude * sign;
        ModifyPose(positions, rotations, 0f, 0f, 0f, 0f, 0f, step, step * 0.5f, 0f, -step * 0.5f, -step);
    }
}
