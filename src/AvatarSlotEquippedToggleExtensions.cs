/*
 * Attaches an AvatarSlotEquippedToggle that drives a slot's own ActiveSelf field from an avatar
 * object slot's equipped state.
 */
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

public static class AvatarSlotEquippedToggleExtensions
{
    /// <summary>
    /// Binds the dequipped drive, so the slot is active only while nothing is equipped.
    /// </summary>
    public static AvatarSlotEquippedToggle HideWhenEquipped(this Slot slot, AvatarObjectSlot objectSlot)
    {
        var toggle = slot.AttachComponent<AvatarSlotEquippedToggle>();
        toggle.ObjectSlot.Target = objectSlot;
        toggle.DequippedDrive.Target = slot.ActiveSelf_Field;
        return toggle;
    }

    public static AvatarSlotEquippedToggle ShowWhenEquipped(this Slot slot, AvatarObjectSlot objectSlot)
    {
        var toggle = slot.AttachComponent<AvatarSlotEquippedToggle>();
        toggle.ObjectSlot.Target = objectSlot;
        toggle.EquippedDrive.Target = slot.ActiveSelf_Field;
        return toggle;
    }
}
