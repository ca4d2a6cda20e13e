/*
 * Applies a tracking offset for the avatar's wearer: equip records the user, dequip clears it, and
 * updates copy Offset to the input interface.
 */
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System")]
public class AvatarTrackingOffset : Component, IAvatarObjectComponent
{
    public readonly Sync<float3> Offset;

    protected readonly SyncRef<User> _user;

    public void OnDequip(AvatarObjectSlot slot)
    {
        _user.Target = null;
    }

    public void OnEquip(AvatarObjectSlot slot)
    {
        this._user.Target = slot.Slot.ActiveUser;
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        // Only the client whose local user is the wearer writes the offset.
        if (_user.Target == base.LocalUser)
        {
            base.InputInterface.CustomTrackingOffset = Offset.Value;
        }
    }
}
