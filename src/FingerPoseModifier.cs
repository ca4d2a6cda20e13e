using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Offsets curl and splay rotations of a <see cref="FingerPoseSourceComponent"/>
/// by a user-defined amount.
/// </summary>
public class FingerPoseModifier : FingerPoseProcessor
{
    public readonly SyncRef<IFingerPoseSourceComponent> Source;

    public readonly FingerOffsets LeftOffsets;
    public readonly FingerOffsets RightOffsets;

    /// <summary>
    /// Applies the per-hand curl and splay offsets from LeftOffsets or RightOffsets to whichever
    /// hands the source tracks.
    /// </summary>
    protected override void UpdatePoses()
    {
        var source = Source.Target;

        // With no source, both hands are reported as not tracking, so ComputeData never receives a
        // null source.
        if (source is null)
        {
            _isTrackingLeft = false;
            _isTrackingRight = false;
            _metacarpals = false;
        }
        else
        {
            _isTrackingLeft = source.AreFingersTracking(Chirality.Left);
            _isTrackingRight = source.AreFingersTracking(Chirality.Right);
            _metacarpals = source.TracksMetacarpals;
        }

        if (_isTrackingLeft)
        {
            ComputeData(Chirality.Left, LeftOffsets, source);
        }

        if (_isTrackingRight)
        {
            ComputeData(Chirality.Right, RightOffsets, source);
        }
    }

    private void ComputeData(Chirality side, FingerOffsets offsets, IFingerPoseSource source)
    {
        // The output lists are filled directly from the source and then edited in place.
        GetData(side, out var positions, out var rotations);


        // Read data
        positions.Clear(); // We may or may not receive metacarpal data
        // The previous frame's data has to be cleared because GetFingerData fills these lists.
        rotations.Clear();
        source.GetFingerData(side, positions, rotations);

        // Modify
        FingerPoseHelper.TransformPosesToHierarchy(positions, rotations);
        // Offsets are applied in hierarchy space, then converted back to flat space.
        FingerPoseHelper.ModifyPose(positions, rotations, offsets.ThumbCurlOffset,
            offsets.IndexCurlOffset, offsets.MiddleCurlOffset, offsets.RingCurlOffset, offsets.PinkyCurlOffset,
            offsets.ThumbSplayOffset, offsets.IndexSplayOffset, offsets.MiddleSplayOffset, offsets.RingSplayOffset,
            offsets.PinkySplayOffset);
        FingerPoseHelper.TransformPosesToFlat(positions, rotations);
    }

    /// <summary>
    /// Curl offsets are limited to ±60 degrees and splay offsets to ±45 degrees by the inspector
    /// ranges.
    /// </summary>
    public class FingerOffsets : SyncObject
    {
        /// <summary>
        /// Curl offset for the thumb finger in degrees.
        /// </summary>
        [Range(-60f, 60f, "0.00")]
        public readonly Sync<float> ThumbCurlOffset;

        /// <summary>
        /// Curl offset for the index finger in degrees.
        /// </summary>
        [Range(-60f, 60f, "0.00")]
        public readonly Sync<float> IndexCurlOffset;

        /// <summary>
        /// Curl offset for the middle finger in degrees.
        /// </summary>
        [Range(-60f, 60f, "0.00")]
        public readonly Sync<float> MiddleCurlOffset;

        /// <summary>
        /// Curl offset for the ring finger in degrees.
        /// </summary>
        [Range(-60f, 60f, "0.00")]
        public readonly Sync<float> RingCurlOffset;

        /// <summary>
        /// Curl offset for the pinky finger in degrees.
        /// </summary>
        [Range(-60f, 60f, "0.00")]
        public readonly Sync<float> PinkyCurlOffset;

        /// <summary>
        /// Splay offset for the thumb finger in degrees.
        /// </summary>
        [Range(-45f, 45f, "0.00")]
        public readonly Sync<float> ThumbSplayOffset;

        /// <summary>
        /// Splay offset for the index finger in degrees.
        /// </summary>
        [Range(-45f, 45f, "0.00")]
        public readonly Sync<float> IndexSplayOffset;

        /// <summary>
        /// Splay offset for the middle finger in degrees.
        /// </summary>
        [Range(-45f, 45f, "0.00")]
        public readonly Sync<float> MiddleSplayOffset;

        /// <summary>
        /// Splay offset for the ring finger in degrees.
        /// </summary>
        [Range(-45f, 45f, "0.00")]
        public readonly Sync<float> RingSplayOffset;

        /// <summary>
        /// Splay offset for the pinky finger in degrees.
        /// </summary>
        [Range(-45f, 45f, "0.00")]
        public readonly Sync<float> PinkySplayOffset;

        /// <summary>
        /// Throws for any finger type that is not one of the five fingers, unlike the helper
        /// lookups that fall back to a default value.
        /// </summary>
        public float GetCurlOffset(FingerType finger) => finger switch
        {
            FingerType.Thumb => ThumbCurlOffset,
            FingerType.Index => IndexCurlOffset,
            FingerType.Middle => MiddleCurlOffset,
            FingerType.Ring => RingCurlOffset,
            FingerType.Pinky => PinkyCurlOffset,
            _ => throw new ArgumentException($"Invalid finger type: {finger}"),
        };

        public float GetSplayOffset(FingerType finger) => finger switch
        {
            FingerType.Thumb => ThumbSplayOffset,
            FingerType.Index => IndexSplayOffset,
            FingerType.Middle => MiddleSplayOffset,
            FingerType.Ring => RingSplayOffset,
            FingerType.Pinky => PinkySplayOffset,
            _ => throw new ArgumentException($"Invalid finger type: {finger}"),
        };
    }
}
