/*
 * Component interface with three callbacks, each taking an avatar object slot: pre-equip, equip
 * and dequip.
 */
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine.CommonAvatar
{
    public interface IAvatarObjectComponent : IComponent
    {
        void OnPreEquip(AvatarObjectSlot slot);

        void OnEquip(AvatarObjectSlot slot);

        void OnDequip(AvatarObjectSlot slot);
    }
}
