using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Helper class for <see cref="FingerPoseSourceComponent"/> implementations.
/// </summary>
public static partial class FingerPoseHelper
{
    /// <summary>
    /// Every pose list is sized to this count; both rotation lists and any non-empty position list
    /// must have exactly this many entries.
    /// </summary>
    public const int FINGER_SEGMENT_COUNT = 24;

    [StructLayout(LayoutKind.Auto)]
    private struct Entry
    {
        public floatQ thumbCurlRot;
        public floatQ indexCurlRot;
        public floatQ middleCurlRot;
        public floatQ ringCurlRot;
        public floatQ pinkyCurlRot;
        public float thumbSplay;
        public float indexSplay;
        public float middleSplay;
        public float ringSplay;
        public float pinkySplay;
    }

    /// <summary>
    /// Rotations must always have exactly FINGER_SEGMENT_COUNT entries. Positions may also be
    /// empty, but only when requirePositions is false; any other count throws.
    /// </summary>
    private static void CheckArguments(List<float3> positions, List<floatQ> rotations, bool requirePositions)
    {
        // We require the exact number of rotations according to hierarchy
        bool isValid = true;
        // A wrong rotation count is rejected first, so the position count is never inspected in
        // that case.
        if (rotations.Count != FINGER_SEGMENT_COUNT)
        {
            isValid = false;
        }
        else if (positions.Count != FINGER_SEGMENT_COUNT)
        {
            // Allow empty positions list is CommonAvatar doesn't track metacarpals, but the current target does
            if (requirePositions)
            {
                isValid = false;
            }
            else if (positions.Count != 0)
            {
                isValid = false;
            }
        }

        if (!isValid)
        {
            throw new ArgumentException($"Invalid number of poses. Positions: {positions.Count}, " +
                                        $"Rotations: {rotations.Count}, Expected: {FINGER_SEGMENT_COUNT}, " +
                                        $"PositionsRequired: {requirePositions}");
        }
    }

    /// <summary>
    /// Interpolates between A and B finger poses. Both have to be unscaled.
    /// Positions can be empty is metacarpals are not tracked.
    /// This method gracefully handles the case where A has metacarpals defined, but B doesn't.
    /// </summary>
    public static void InterpolatePoses(List<float3> fromPositions, List<floatQ> fromRotations,
        List<float3> toPositions, List<floatQ> toRotations, float lerp, List<float3> positions, List<floatQ> rotations)
    {
        // We only treat metacarpals as valid if both poses track them correctly
        // If it's only one, we don't care, other code knows how to handle it
        bool hasMetacarpals = fromPositions.Count > 0 && toPositions.Count > 0;

        // check argument validity
        CheckArguments(fromPositions, fromRotations, hasMetacarpals);
        // When only one side has positions, hasMetacarpals is false, so the other side's full
        // position list still passes because requirePositions is false.
        CheckArguments(toPositions, toRotations, hasMetacarpals);


        // Ensure target data is properly sized
        positions.EnsureExactCount(hasMetacarpals ? FINGER_SEGMENT_COUNT : 0);
        // Positions are emptied when metacarpals are not shared by both poses, so callers must
        // check the count before indexing positions.
        rotations.EnsureExactCount(FINGER_SEGMENT_COUNT);

        // Interpolate positions and rotations
        for (int i = 0; i < FINGER_SEGMENT_COUNT; i++)
        {
            if (hasMetacarpals)
            {
                // Unclamped, so a lerp outside 0..1 extrapolates positions, while Slerp below
                // still interpolates rotations.
                positions[i] = MathX.LerpUnclamped(
                    fromPositions[i],
                    toPositions[i],
                    lerp
                );
            }

            rotations[i] = MathX.Slerp(
                fromRotations[i],
                toRotations[i],
                lerp
            );
        }
    }

    /// <summary>
    /// Unknown finger types fall back to a default quaternion instead of throwing.
    /// </summary>
    private static floatQ GetCurlRotation(Renderite.Shared.FingerType fingerType, ref Entry entry) => fingerType switch
    {
        Renderite.Shared.FingerType.Thumb => entry.thumbCurlRot,
        Renderite.Shared.FingerType.Index => entry.indexCurlRot,
        Renderite.Shared.FingerType.Middle => entry.middleCurlRot,
        Renderite.Shared.FingerType.Ring => entry.ringCurlRot,
        Renderite.Shared.FingerType.Pinky => entry.pinkyCurlRot,
        _ => default
    };

    private static float GetSplay(Renderite.Shared.FingerType fingerType, ref Entry entry) => fingerType switch
    {
        Renderite.Shared.FingerType.Thumb => entry.thumbSplay,
        Renderite.Shared.FingerType.Index => entry.indexSplay,
        Renderite.Shared.FingerType.Middle => entry.middleSplay,
        Renderite.Shared.FingerType.Ring => entry.ringSplay,
        Renderite.Shared.FingerType.Pinky => entry.pinkySplay,
        _ => default
    };

    /// <summary>
    /// Maps the given pose source to an exactly matching finger pose source component.
    /// Useful when serializing the state of user's finger poses.
    /// </summary>
    public static IFingerPoseSourceComponent? MapToComponent(this IFingerPoseSource source, Slot slot)
    {
        // Components already belong to the data model and are returned as they are.
        if (source is IFingerPoseSourceComponent component)
        {
            return component;
        }

        // Named presets
        if (source == FingerPosePresets.Idle)
        {
            // Presets are matched by reference against the static FingerPosePresets instances, so
            // an equal but separate pose object is not mapped.
            return GetSharedPreset(slot, FingerPosePreset.Preset.Idle);
        }

        if (source == FingerPosePresets.Fist)
        {
            return GetSharedPreset(slot, FingerPosePreset.Preset.Fist);
        }

        if (source == FingerPosePresets.Point)
        {
            return GetSharedPreset(slot, FingerPosePreset.Preset.Point);
        }

        // Unmapped sources only log a warning, and callers receive null.
        UniLog.Warning($"Unable to map finger pose source to data model: {source}");
        return null;
    }

    /// <summary>
    /// Attempts to get a shared <see cref="FingerPosePreset"/> component that corresponds
    /// to the given <see cref="FingerPosePreset.Preset"/> for the given slot.
    /// If the component doesn't exist, it will be attached. Not safe for direct sync changes,
    /// needs to be called from a implicit sync context.
    /// </summary>
    public static FingerPosePreset GetSharedPreset(Slot slot, FingerPosePreset.Preset preset)
    {
        // Reuses an existing component with the same preset, so repeated calls on one slot yield a
        // single component per preset.
        var match = slot.GetComponent<FingerPosePreset>(p => p.PresetPose.Value == preset);
        if (match is not null)
        {
            return match;
        }

        match = slot.AttachComponent<FingerPosePreset>();
        match.PresetPose.Value = preset;
        return match;
    }
}
