/*
 * Decides whether the local user may grab a slot under an active-user policy by comparing the
 * slot's local user root with its active user root.
 */
namespace FenrefenEngine
{
    public static class GrabbableActiveUserHandlingExtension
    {
        public static bool CanGrab(this ActiveUserHandling handling, Slot slot)
        {
            switch (handling)
            {
                case ActiveUserHandling.ActiveUserWhenPresent:
                    // Grabbing is blocked only when an active user exists and it is someone else,
                    // so slots with no active user stay grabbable.
                    if (slot.ActiveUserRoot != null && slot.LocalUserRoot != slot.ActiveUserRoot)
                        return false;
                    break;
                case ActiveUserHandling.OnlyActiveUser:
                    // An active user must exist and must be the local one.
                    if (slot.ActiveUserRoot == null || slot.LocalUserRoot != slot.ActiveUserRoot)
                        return false;
                    break;
                case ActiveUserHandling.ExcludeActiveUser:
                    if (slot.ActiveUserRoot != null && slot.LocalUserRoot == slot.ActiveUserRoot)
                        return false;
                    break;
            }

            return true;
        }
    }
}
