/*
 * Turns this slot's pose into slice planes. On each update it writes, for every target with a
 * valid link, the slot's position and its forward direction, converted through Space, into the
 * driven float3 fields. Grabbing activates an optional visual slot and releasing deactivates it.
 * On destroy, each target's Destroyed delegate receives that target before the base cleanup runs.
 */
using Elements.Core;
using System;

namespace FenrefenEngine;

[Category(new string[] { "Rendering" })]
public class GenericSlicer : Component, IGrabEventReceiver
{
    public class SliceDrive : SyncObject
    {
        public readonly FieldDrive<float3> Position;

        public readonly FieldDrive<float3> Normal;

        public readonly SyncDelegate<Action<SliceDrive>> Destroyed;
    }

    public readonly SyncList<SliceDrive> Targets;

    public readonly RootSpace Space;

    protected readonly SyncRef<Slot> _grabbedVisual;

    public void OnGrabbed(IGrabbable grabbable)
    {
        if (_grabbedVisual.Target != null)
        {
            _grabbedVisual.Target.ActiveSelf = true;
        }
    }

    public void OnReleased(IGrabbable grabbable)
    {
        if (_grabbedVisual.Target != null)
        {
            _grabbedVisual.Target.ActiveSelf = false;
        }
    }

    protected override void OnDestroy()
    {
        foreach (SliceDrive target in Targets)
        {
            // Targets without a delegate are skipped.
            target.Destroyed.Target?.Invoke(target);
        }
        base.OnDestroy();
    }

    protected override void OnCommonUpdate()
    {
        foreach (SliceDrive target in Targets)
        {
            if (target.Position.IsLinkValid)
            {
                float3 localPosition = Slot.LocalPosition;
                // The parent is passed because LocalPosition is expressed in the parent's frame.
                target.Position.Target.Value = Space.Space.SpacePointToLocal(in localPosition, Slot.Parent);
            }
            if (target.Normal.IsLinkValid)
            {
                // The normal is the slot's own +Z axis.
                target.Normal.Target.Value = Space.Space.SpaceDirectionToLocal(new float3(0f, 0f, 1f), Slot);
            }
        }
    }
}
