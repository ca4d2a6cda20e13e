/*
 * Drives a userspace facet anchor from this slot's pose while the local user is the slot's active
 * user. On each update it converts the slot's pose into the local user root's space and passes it
 * to Userspace. It remembers the last point it set, so a changed point, a dequip or disposal
 * clears the old anchor.
 */
using Elements.Core;
using EnumsNET;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

[Category("Users/Common Avatar System")]
public class AvatarFacetAnchor : Component, IAvatarObjectComponent
{
    public readonly Sync<FacetAnchorPoint> FacetAnchorPoint;
    public readonly Sync<bool?> OverrideState;

    private FacetAnchorPoint? _lastSetPoint;

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();

        if (Slot.ActiveUser != LocalUser)
        {
            return;
        }

        // Values that are not a valid flag combination are skipped without sending or clearing
        // anything.
        if (!EnumsNET.Enums.IsValid(FacetAnchorPoint.Value, EnumValidation.IsValidFlagCombination))
        {
            return;
        }

        var userRoot = LocalUserRoot.Slot;
        float3 localPosition = userRoot.GlobalPointToLocal(Slot.GlobalPosition);
        floatQ localRotation = userRoot.GlobalRotationToLocal(Slot.GlobalRotation);
        // Non-uniform scale is reduced to its average, so (1, 2, 3) gives 2.
        float localScale = (userRoot.GlobalScaleToLocal(Slot.GlobalScale)).AvgComponent();

        // On the first update _lastSetPoint is null, so ClearPoint runs but returns early.
        if (_lastSetPoint != FacetAnchorPoint.Value)
        {
            ClearPoint();
        }

        _lastSetPoint = FacetAnchorPoint.Value;
        Userspace.SetFacetAnchorPose(
            FacetAnchorPoint.Value,
            localPosition,
            localRotation,
            localScale,
            OverrideState.Value,
            World
        );
    }

    public void OnDequip(AvatarObjectSlot slot)
    {
        ClearPoint();
    }

    public void OnEquip(AvatarObjectSlot slot)
    {
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }

    void ClearPoint()
    {
        if (_lastSetPoint.HasValue == false)
        {
            return;
        }

        Userspace.ClearFacetAnchorPose(_lastSetPoint.Value, World);
        _lastSetPoint = null;
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        ClearPoint();
    }
}
