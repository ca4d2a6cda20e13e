/*
 * On equip, points a chosen audio reference at the voice source of the AvatarVoiceInfo above the
 * equipping slot, and marks the nearest AudioOutput as voice. On dequip, it nulls that reference.
 */
using System.ComponentModel;

namespace FenrefenEngine.CommonAvatar;
[Category(new string[] { "Users/Common Avatar System/Audio" })]
public class AvatarVoiceSourceAssigner : Component, IAvatarObjectComponent
{
    // This points at another component's reference field, and that field is what gets written.
    public readonly SyncRef<SyncRef<IWorldAudioDataSource>> TargetReference;

    public void OnDequip(AvatarObjectSlot slot)
    {
        if (TargetReference.Target == null) return;
        TargetReference.Target.Target = null;
    }

    public void OnEquip(AvatarObjectSlot slot)
    {
        if (TargetReference.Target == null) return;
        var avatarVoiceInfo = slot.Slot.GetComponentInParents<AvatarVoiceInfo>();
        // Without an AvatarVoiceInfo above, the reference is set to null.
        TargetReference.Target.Target = avatarVoiceInfo?.AudioSource.Target;
        TargetReference.Target.FindNearestParent<AudioOutput>()?.AudioTypeGroup.Value = AudioTypeGroup.Voice;
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }
}
