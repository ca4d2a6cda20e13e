/*
 * Component interface whose one method receives an avatar slot and a space slot, and may change
 * position, rotation and the tracking flag in place.
 */
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine.CommonAvatar
{
    public interface IAvatarPoseFilter : IComponent
    {
        void ProcessPose(AvatarObjectSlot avatarSlot, Slot space, ref float3 position, ref floatQ rotation, ref bool isTracking);
    }
}
