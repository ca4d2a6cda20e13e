/*
 * Plays clips from ParentedClips when a child slot is added under this slot and from
 * UnparentedClips when one is removed. The handlers are attached in OnAwake and detached in
 * OnDispose. PlayClip checks sync permission, the child limit and the tag filter, and then picks
 * the play point from PlayPointMode.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Media" })]
public class ChildParentAudioClipPlayer : RandomAudioClipPlayerBase
{
    public enum PointMode
    {
        ParentOrigin,
        ChildOrigin,
        ParentBoundsCenter,
        ChildBoundsCenter
    }

    public readonly Sync<PointMode> PlayPointMode;

    public readonly Sync<int> ChildLimit;

    public readonly Sync<string> FilterTag;

    public readonly SyncList<ClipData> ParentedClips;

    public readonly SyncList<ClipData> UnparentedClips;

    protected override void OnAwake()
    {
        base.OnAwake();
        Slot.ChildAdded += Slot_ChildAdded;
        Slot.ChildRemoved += Slot_ChildRemoved;
    }

    private void Slot_ChildAdded(Slot slot, Slot child)
    {
        PlayClip(child, ParentedClips);
    }

    private void Slot_ChildRemoved(Slot slot, Slot child)
    {
        PlayClip(child, UnparentedClips, removed: true);
    }

    private void PlayClip(Slot child, SyncList<ClipData> clips, bool removed = false)
    {
        // Nothing plays when the world cannot take synchronous changes.
        if (!base.World.CanMakeSynchronousChanges)
        {
            return;
        }
        int childCount = Slot.ChildrenCount;
        if (removed)
        {
            // For a removal, the count is raised by one to include the removed child. With a limit
            // of 3 and 3 children left after removal, the count is 4, so no clip plays.
            childCount++;
        }
        // A limit of zero or below turns the limit off.
        if (ChildLimit.Value > 0 && childCount > ChildLimit.Value)
        {
            return;
        }
        // A blank filter tag lets every child through. Otherwise the child's tag must match
        // exactly.
        if (!string.IsNullOrWhiteSpace(FilterTag.Value) && child.Tag != FilterTag.Value)
        {
            return;
        }
        float3 point = PlayPointMode.Value switch
        {
            PointMode.ParentOrigin => Slot.GlobalPosition,
            PointMode.ChildOrigin => child.GlobalPosition,
            PointMode.ParentBoundsCenter => GetBoundsPoint(Slot),
            PointMode.ChildBoundsCenter => GetBoundsPoint(child),
            _ => Slot.GlobalPosition,
        };
        PlayAtPoint(clips, in point);
    }

    private static float3 GetBoundsPoint(Slot slot)
    {
        BoundingBox box = BoundsHelper.ComputeBoundingBox(slot);
        // An invalid bounding box falls back to the slot's global position, so a point is always
        // produced.
        if (!box.IsValid)
        {
            return slot.GlobalPosition;
        }
        return box.Center;
    }

    protected override void OnDispose()
    {
        Slot.ChildAdded -= Slot_ChildAdded;
        Slot.ChildRemoved -= Slot_ChildRemoved;
        base.OnDispose();
    }
}
