/*
 * Lets a grabbed slot be dragged along its parent's local axes, with optional rotation and
 * scaling, while its position stays clamped to Range around Origin. DragStart records the grab
 * offset, rotation offset, scale reference and the parent at grab time. UpdateTransform applies
 * these on every update, but only while the parent is unchanged, and fires haptic pulses at fixed
 * travel distances. DragEnd can tween the slot to a snapped position, and ComputeNewPosition holds
 * the position, snapping and clamping logic used by both.
 */
using Elements.Core;
using System;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

[Category("Transform/Interaction")]
public partial class Slider : Draggable
{
    public readonly Sync<bool> Rotatable;
    public readonly Sync<bool> Scalable;
    public readonly Sync<float3> Range;
    public readonly Sync<float3> Origin;
    public readonly Sync<float3> MinScale;
    public readonly Sync<float3> MaxScale;
    public readonly Sync<float> VibrationOffset;
    public readonly Sync<VibratePreset> VibrationPreset;
    public readonly Sync<float> SnapIncrement;
    public readonly Sync<float> SnapTime;
    public readonly Sync<bool> SnapOnRelease;
    public readonly Sync<CurvePreset> SnapInterpolationCurve;
    public readonly SyncList<SnapPosition> SnapPositions;
    /// <summary>
    /// Grab point expressed in the slot's local space, so the same point stays under the reference
    /// while dragging.
    /// </summary>
    protected readonly Sync<float3> posOffset;
    protected readonly Sync<floatQ> rotOffset;
    protected readonly Sync<float3> scaleReference;
    /// <summary>
    /// Parent at drag start; a mismatch later means the slot was reparented mid-drag and updates
    /// are ignored.
    /// </summary>
    protected readonly SyncRef<Slot> referenceParent;

    private float3 _lastVibrationPosition;

    protected override bool UsePosition => true;

    protected override bool UseRotation => Rotatable;

    protected override bool UseScale => Scalable;

    public void SetUnboundedRange()
    {
        // Every Range component becomes float3.MaxValue, so the clamp in ComputeNewPosition stops
        // limiting movement in practice.
        Range.Value = float3.MaxValue;
    }

    protected override void OnAwake()
    {
        base.OnAwake();

        // Scale limits start at the full float range, so clamping has no effect until they are
        // set.
        MinScale.Value = -float3.MaxValue;
        MaxScale.Value = float3.MaxValue;
        SnapInterpolationCurve.Value = CurvePreset.Sine;

        SetUnboundedRange();
    }

    protected override void OnAttach()
    {
        // The current position becomes the centre of Range and of increment snapping.
        Origin.Value = Slot.LocalPosition;
    }

    protected override void DragStart(Slot reference)
    {
        referenceParent.Target = Slot.Parent;
        posOffset.Value = Slot.GlobalPointToLocal(reference.GlobalPosition);
        if (Rotatable)
        {
            rotOffset.Value = reference.GlobalRotationToLocal(Slot.GlobalRotation);
        }

        if (Scalable)
        {
            scaleReference.Value = reference.GlobalScaleToLocal(Slot.GlobalScale);
        }

        // The vibration distance is measured from where the drag began.
        _lastVibrationPosition = Slot.LocalPosition;
    }

    protected override void UpdateTransform(Slot reference)
    {
        if (referenceParent.Target != Slot.Parent)
        {
            return;
        }

        if (Rotatable)
        {
            // The rotation offset captured at drag start is carried from the reference into the
            // parent's space.
            Slot.LocalRotation = reference.LocalRotationToSpace(rotOffset, Slot.Parent);
        }

        if (Scalable)
        {
            Slot.LocalScale = reference
                .LocalScaleToSpace(scaleReference, Slot.Parent)
                .Clamp(MinScale, MaxScale);
        }

        Slot.LocalPosition = ComputeNewPosition(reference);
        if (VibrationPreset.Value != 0)
        {
            float3 globalPosition = Slot.LocalPosition;
            // Example: with VibrationOffset 0.1, a move of 0.12 from the last pulse vibrates the
            // grabber and resets the reference point; a move of 0.08 does not.
            if (MathX.Distance(globalPosition, _lastVibrationPosition) >= VibrationOffset)
            {
                Grabber?.Slot?.TryVibrate(VibrationPreset);
                _lastVibrationPosition = Slot.LocalPosition;
            }
        }
    }

    protected override void DragEnd(Slot reference)
    {
        // Snapping is skipped if the slot was reparented during the drag.
        if (referenceParent.Target == Slot.Parent && SnapOnRelease)
        {
            var pos = ComputeNewPosition(reference, snap: true);
            // The tween's user is set to the host user.
            Slot.Position_Field.TweenTo(pos, SnapTime, SnapInterpolationCurve.Value).User.Target = World.HostUser;
        }

        // The recorded parent is refreshed so the next drag starts from a consistent state.
        referenceParent.Target = Slot.Parent;
    }

    /// <summary>
    /// The local position that keeps the grab point under the reference, clamped to Range around
    /// Origin. With snap, a snap position within its MaxDistance wins (the nearest one), else the
    /// offset from Origin is rounded to SnapIncrement when that is positive.
    /// </summary>
    private float3 ComputeNewPosition(Slot reference, bool snap = false)
    {
        float3 pos = Slot.Parent.GlobalPointToLocal(reference.GlobalPosition - Slot.LocalVectorToGlobal(posOffset.Value));
        if (snap)
        {
            float best = float.MaxValue;
            float3? snapped = null;
            foreach (SnapPosition snapPosition in SnapPositions)
            {
                // MaxDistance is inclusive, and the strict less-than means the earlier list entry
                // wins on equal distances.
                float distance = MathX.Distance(pos, snapPosition.Position.Value);
                if (distance <= snapPosition.MaxDistance.Value && distance < best)
                {
                    best = distance;
                    snapped = snapPosition.Position.Value;
                }
            }
            if (snapped.HasValue)
                pos = snapped.Value;
            else if (SnapIncrement.Value > 0f)
                pos = Origin.Value + MathX.Round((pos - Origin.Value) / SnapIncrement.Value) * SnapIncrement.Value;
        }
        // Clamping runs after snapping, so a snap position outside Range is pulled back to its
        // edge.
        return MathX.Clamp(pos, Origin.Value - Range.Value, Origin.Value + Range.Value);
    }

    public class SnapPosition : SyncObject
    {
        public readonly Sync<float3> Position;
        public readonly Sync<float> MaxDistance;
    }
}
