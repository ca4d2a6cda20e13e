/*
 * Turns an avatar's haptic volumes on when the avatar belongs to another user whose head is within
 * ACTIVATION_DISTANCE of the local user's head, and off otherwise. It does this by writing through
 * the listed bool drives. DestroyAll removes those volumes by their slots.
 */
namespace FenrefenEngine;

[Category(new string[] { "Input/Haptics" })]
public class AvatarHapticSourceManager : UserRootComponent
{
    public const float ACTIVATION_DISTANCE = 4f;

    public readonly SyncList<FieldDrive<bool>> HapticVolumeActiveStates;

    private bool? _active;

    protected override void OnCommonUpdate()
    {
        if (Slot.ActiveUser == null)
        {
            return;
        }

        bool active = !IsUnderLocalUser && Slot.ActiveUserRoot.ActiveUser.DistanceToLocalUserHead < ACTIVATION_DISTANCE;

        // _active starts null, so the first update always writes the state; later updates write
        // only when it flips.
        if (active != _active)
        {
            foreach (FieldDrive<bool> element in HapticVolumeActiveStates)
            {
                if (element.IsLinkValid)
                {
                    element.Target.Value = active;
                }
            }

            _active = active;
        }
    }

    public void DestroyAll()
    {
        foreach (FieldDrive<bool> element in HapticVolumeActiveStates)
        {
            IField<bool> field = element.Target;

            if (field == null)
            {
                continue;
            }

            // Each driven field's nearest parent slot is destroyed; entries without a target are
            // skipped, and the list is emptied afterwards.
            field.FindNearestParent<Slot>()?.Destroy();
        }

        HapticVolumeActiveStates.Clear();
    }
}
