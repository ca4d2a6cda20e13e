/*
 * Component interface with one callback taking a body node and an avatar object slot.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar
{
    public interface IAvatarBodyNodeEventReceiver : IComponent
    {
        void OnBodyNodeAdded(BodyNode node, AvatarObjectSlot slot);
    }
}
