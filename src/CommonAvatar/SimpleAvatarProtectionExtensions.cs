/*
 * Tells whether a slot sits under or above an avatar protection that forbids saving.
 */
#nullable enable

namespace FenrefenEngine.CommonAvatar;

public static class SimpleAvatarProtectionExtensions
{
    public static bool IsAvatarProtected(this Slot slot)
    {
        return slot.GetComponentInParentsOrChildren<SimpleAvatarProtection>(p => !p.CanSave) != null;
    }
}
