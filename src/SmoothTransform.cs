/*
 * Drives a slot's local position, rotation and scale toward synced targets with smoothed
 * interpolation in a chosen root space. OnAttach seeds the targets from the slot and links the
 * three drives to the slot's fields. When another writer sets a driven field, the set hook stores
 * the value as the new target and randomises _updateIndex. On the next update, every linked
 * channel then jumps to its target instead of easing toward it. Otherwise, each update moves the
 * values toward their targets at Time.Delta times SmoothSpeed.
 */
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The high update order puts this after default-ordered components in each update.
/// </summary>
[Category("Transform/Drivers")]
[DefaultUpdateOrder(100000)]
public class SmoothTransform : Component
{
    public readonly RootSpace InterpolationSpace;
    public readonly Sync<float3> TargetPosition;
    public readonly Sync<floatQ> TargetRotation;
    public readonly Sync<float3> TargetScale;
    public readonly FieldDrive<float3> Position;
    public readonly FieldDrive<floatQ> Rotation;
    public readonly FieldDrive<float3> Scale;
    public readonly Sync<float> SmoothSpeed;
    /// <summary>
    /// A shared change marker: because it is synced, any user's direct write makes every instance
    /// snap on its next update, and it covers all three channels at once.
    /// </summary>
    protected readonly Sync<int> _updateIndex;

    private float3 lastPosition;
    private floatQ lastRotation;
    private float3 lastScale;
    private float3 intermediatePosition;
    private floatQ intermediateRotation;
    private float3 intermediateScale;

    protected override void OnAwake()
    {
        base.OnAwake();

        Position.SetupValueSetHook(PositionChanged);
        Rotation.SetupValueSetHook(RotationChanged);
        Scale.SetupValueSetHook(ScaleChanged);
        // The default smoothing speed is 2.
        SmoothSpeed.Value = 2f;
    }

    private void PositionChanged(IField<float3> field, float3 value)
    {
        TargetPosition.Value = value;
        // A fresh random value is enough to differ from lastUpdateIndex and trigger a snap.
        _updateIndex.Value = RandomX.Int;
    }

    private void RotationChanged(IField<floatQ> field, floatQ value)
    {
        TargetRotation.Value = value;
        _updateIndex.Value = RandomX.Int;
    }

    private void ScaleChanged(IField<float3> field, float3 value)
    {
        TargetScale.Value = value;
        _updateIndex.Value = RandomX.Int;
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        TargetPosition.Value = Slot.LocalPosition;
        TargetRotation.Value = Slot.LocalRotation;
        TargetScale.Value = Slot.LocalScale;

        Position.TryLink(Slot.Position_Field);
        Rotation.TryLink(Slot.Rotation_Field);
        Scale.TryLink(Slot.Scale_Field);
    }

    /// <summary>
    /// Starting at -1 means any _updateIndex value other than -1 makes the first update snap.
    /// </summary>
    private int lastUpdateIndex = -1;

    protected override void OnCommonUpdate()
    {
        if (Position.IsLinkValid)
        {
            // The target is converted with SpacePointToLocal relative to Slot.Parent before
            // smoothing, and converted back before it is written.
            var position = InterpolationSpace.Space.SpacePointToLocal(TargetPosition.Value, Slot.Parent);
            if (_updateIndex.Value != lastUpdateIndex)
            {
                // On a snap, the intermediate state is reset along with the value, so no leftover
                // smoothing momentum carries over.
                intermediatePosition = position;
                lastPosition = position;
            }
            else
            {
                lastPosition = MathX.SmoothLerp(lastPosition, position, ref intermediatePosition,
                    Time.Delta * SmoothSpeed);
            }

            Position.Target.Value = InterpolationSpace.Space.LocalPointToSpace(lastPosition, Slot.Parent);
        }

        if (Rotation.IsLinkValid)
        {
            // The converted rotation is fast-normalised before it is used.
            var rotation =
                InterpolationSpace.Space.SpaceRotationToLocal(TargetRotation.Value, Slot.Parent).FastNormalized;
            if (_updateIndex.Value != lastUpdateIndex)
            {
                intermediateRotation = rotation;
                lastRotation = rotation;
            }
            else
            {
                lastRotation = MathX.SmoothSlerp(ref lastRotation, ref rotation, ref intermediateRotation,
                    Time.Delta * SmoothSpeed);
            }

            Rotation.Target.Value = InterpolationSpace.Space.LocalRotationToSpace(lastRotation, Slot.Parent);
        }

        if (Scale.IsLinkValid)
        {
            var scale = InterpolationSpace.Space.SpaceScaleToLocal(TargetScale.Value, Slot.Parent);
            if (_updateIndex.Value != lastUpdateIndex)
            {
                intermediateScale = scale;
                lastScale = scale;
            }
            else
            {
                lastScale = MathX.SmoothLerp(lastScale, scale, ref intermediateScale, Time.Delta * SmoothSpeed);
            }

            Scale.Target.Value = InterpolationSpace.Space.LocalScaleToSpace(lastScale, Slot.Parent);
        }

        // This is recorded after all three channels, so a single index change snaps each linked
        // channel exactly once.
        lastUpdateIndex = _updateIndex.Value;
    }
}
