/*
 * Hides an avatar's own meshes from the user wearing it. On equip, each MeshRenderer under this
 * slot that is not in Exclude gets a per-user override for the wearer, either forcing shadow-only
 * casting or disabling the renderer, depending on Method. On dequip, the same kind of renderers
 * have their user overrides cleared.
 */
using System.ComponentModel;
using System.Linq;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

[Category(new[] { "Users/Common Avatar System" })]
public class AvatarUserMeshHider : Component, IAvatarObjectComponent
{
    public enum HideMethod
    {
        ShadowOnly,
        Deactivate
    }

    public readonly Sync<HideMethod> Method;
    public readonly SyncRefList<MeshRenderer> Exclude;

    public void OnDequip(AvatarObjectSlot slot)
    {
        // Renderers are collected again here rather than remembered from equip, so the current
        // children and the current Exclude list decide what gets cleared.
        var meshRenderers = Slot.GetComponentsInChildren<MeshRenderer>(r => !Exclude.Contains(r));
        foreach (var item in meshRenderers)
            switch (Method.Value)
            {
                case HideMethod.ShadowOnly:
                    item.ShadowCastMode.ClearUserOverrides();
                    break;
                case HideMethod.Deactivate:
                    item.EnabledField.ClearUserOverrides();
                    break;
            }
    }

    public void OnEquip(AvatarObjectSlot slot)
    {
        // The wearer comes from the UserRoot above the equipping slot, not from this component's
        // own slot.
        var user = slot.Slot.GetComponentInParents<UserRoot>().ActiveUser;
        var meshRenderers = Slot.GetComponentsInChildren<MeshRenderer>(r => !Exclude.Contains(r));
        foreach (var item in meshRenderers)
            switch (Method.Value)
            {
                case HideMethod.ShadowOnly:
                    item.ShadowCastMode.OverrideForUser(user, ShadowCastMode.ShadowOnly);
                    break;
                case HideMethod.Deactivate:
                    item.EnabledField.OverrideForUser(user, false);
                    break;
            }
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }
}
