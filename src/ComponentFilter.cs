/*
 * Tests a slot against two type lists. A blocked type found on the slot's parent chain rejects it,
 * and so does a required type missing from that chain. When testChildren is set, the same two
 * tests also run on the slot's children.
 */
using Elements.Core;

namespace FenrefenEngine;

public class ComponentFilter : SyncObject
{
    public readonly SyncTypeList BlockedTypes;
    public readonly SyncTypeList RequiredTypes;

    public bool ValidateSlot(Slot slot, bool testChildren)
    {
        foreach (var t in BlockedTypes)
        {
            // Null entries in either list are skipped. Inactive parents count, because
            // includeInactive is true.
            if (t != null && slot.GetComponentInParents(t, true) != null)
            {
                return false;
            }
        }
        foreach (var t in RequiredTypes)
        {
            if (t != null && slot.GetComponentInParents(t, true) == null)
            {
                return false;
            }
        }
        // Each required type must be found both on the parent chain and under the slot.
        if (testChildren)
        {
            foreach (var t in BlockedTypes)
            {
                if (t != null && slot.GetComponentInChildren(t) != null)
                {
                    return false;
                }
            }
            foreach (var t in RequiredTypes)
            {
                if (t != null && slot.GetComponentInChildren(t) == null)
                {
                    return false;
                }
            }
        }
        return true;
    }
}
