/*
 * Applies a default user scale while an avatar is equipped. Equip writes DefaultScale into the
 * AvatarManager registered on the user root and records the wearer in _activeUser. Dequip resets
 * that default to 1 and clears the record. OnChanges pushes later edits of DefaultScale, but only
 * while the recorded user still owns the root.
 */
using System.ComponentModel;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System")]
public class DefaultUserScale : Component, IAvatarObjectComponent
{
    public readonly Sync<bool> SetOnEquip;
    public readonly Sync<float> DefaultScale;
    protected readonly SyncRef<User> _activeUser;

    public void OnDequip(AvatarObjectSlot slot)
    {
        _activeUser.Target = null;

        var userRoot = slot.Slot.ActiveUserRoot;
        if (userRoot == null) return;

        // Resets to 1 regardless of the value in place before equip.
        Set(userRoot, 1);
    }

    public void OnEquip(AvatarObjectSlot slot)
    {
        var userRoot = slot.Slot.ActiveUserRoot;
        if (userRoot == null) return;
        Set(userRoot, DefaultScale);
        if (SetOnEquip.Value) 
        { 
            // With SetOnEquip on, the user is also resized immediately, not just given a new
            // default.
            userRoot.SetUserScale(DefaultScale.Value);
        }
        _activeUser.Target = userRoot.ActiveUser;
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }

    private void Set(UserRoot root, float scale)
    {
        var manager = root.GetRegisteredComponent<AvatarManager>();
        if (manager == null) return;

        manager.DefaultScale.Value = scale;
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        // The flag is consumed here, so a change to SetOnEquip alone does nothing.
        if (!DefaultScale.GetWasChangedAndClear()) return;
        var userRoot = Slot.ActiveUserRoot;
        // Edits reach the manager only when the root's active user is the recorded wearer.
        if (userRoot == null || userRoot.ActiveUser != _activeUser.Target) return;
        Set(userRoot, DefaultScale);
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        SetOnEquip.Value = true;
        DefaultScale.Value = 1f;
    }
}
