/*
 * Registers this component as the wearer's user root render settings source on equip and withdraws
 * it on dequip, exposing its near and far clip values.
 */
namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System")]
public class AvatarRenderSettings : Component, IRenderSettingsSource, IAvatarObjectComponent  
{
    public readonly Sync<float?> NearClip;

    public readonly Sync<float?> FarClip;

    float? IRenderSettingsSource.NearClip => this.NearClip;

    float? IRenderSettingsSource.FarClip => this.FarClip;

    public void OnDequip(AvatarObjectSlot slot)
    {
        UserRoot activeUserRoot = slot.Slot.ActiveUserRoot;
        // Clears only if this component is still the source, leaving another object's settings
        // intact.
        if ((object)activeUserRoot.RenderSettings.Target == (object)this)
        {
            activeUserRoot.RenderSettings.Target = null;
        }
    }

    public void OnEquip(AvatarObjectSlot slot)
    {
        slot.Slot.ActiveUserRoot.RenderSettings.Target = this;
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }
}
