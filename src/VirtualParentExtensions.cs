/*
 * Attaches a VirtualParent to a slot and makes that slot its own virtual child under a given
 * parent. SetupCopyTransform then resets the offsets so the slot copies the source's world pose
 * exactly.
 */
using Elements.Core;

namespace FenrefenEngine
{
    public static class VirtualParentExtensions
    {
        public static VirtualParent SetupCopyTransform(this Slot slot, Slot source, bool keepGlobalPosition = true)
        {
            VirtualParent virtualParent = slot.SetVirtualParent(source, keepGlobalPosition);
            // These values replace the offsets SetVirtualParent seeded, so keepGlobalPosition only
            // affects that brief seeding.
            virtualParent.LocalPosition.Value = float3.Zero;
            virtualParent.LocalRotation.Value = floatQ.Identity;
            virtualParent.LocalScale.Value = Elements.Core.float3.One;
            return virtualParent;
        }

        public static VirtualParent SetVirtualParent(this Slot slot, Slot parent, bool keepGlobalPosition = true)
        {
            VirtualParent virtualParent = slot.AttachComponent<VirtualParent>();
            virtualParent.OverrideParent.Target = parent;
            virtualParent.SetVirtualChild(slot, keepGlobalPosition);
            return virtualParent;
        }
    }
}
