/*
 * Keeps this slot's direct children out of a save by clearing their PersistentSelf flag just
 * before saving starts, then restoring it once the save finishes.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility")]
public class ChildrenSaveBlocker : Component
{
    protected override void OnSaving(SaveControl control)
    {
        base.OnSaving(control);

        control.OnBeforeSaveStart(() =>
        {
            var markPersistent = Pool.BorrowList<Slot>();

            // Only children that are currently persistent are recorded, so ones already
            // non-persistent stay that way after the save.
            foreach (var child in Slot.Children)
            {
                if (child.PersistentSelf)
                {
                    markPersistent.Add(child);
                    child.PersistentSelf = false;
                }
            }

            control.OnSaved(() =>
            {
                foreach (var child in markPersistent)
                    child.PersistentSelf = true;
                Pool.Return(ref markPersistent);
            });
        });
    }
}
