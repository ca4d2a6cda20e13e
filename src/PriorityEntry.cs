/*
 * Base for entries in a synced list that are ranked by Priority, with IsFirst and IsLast marking
 * the highest and lowest among the entries that are allowed. Every Priority change recomputes
 * these flags for the whole parent list. The work is deferred through RunSynchronously on the
 * nearest parent component. The flags are derived and non-persistent, so they are rebuilt rather
 * than loaded.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

#nullable enable
namespace FenrefenEngine;

public abstract class PriorityEntry : SyncObject
{
    public readonly Sync<int> Priority;

    [NonPersistent]
    public readonly Sync<bool> IsFirst;

    [NonPersistent]
    public readonly Sync<bool> IsLast;

    public virtual bool IsAllowed => true;

    protected override void OnAwake()
    {
        base.OnAwake();
        Priority.OnValueChange += PriorityChanged;
        Component parent = this.FindNearestParent<Component>();
        if (parent != null)
        {
            parent.RunSynchronously(delegate
            {
                ISyncList nearestParent = this.FindNearestParent<ISyncList>();
                // Only the entry at index 0 starts the initial recompute, because one pass already
                // sets the flags of every element; a list of five entries is therefore ranked once
                // rather than five times.
                if (nearestParent.Count != 0 && nearestParent.GetElement(0) == this)
                {
                    UpdateFirstAndLast();
                }
            });
        }
    }

    private void UpdateFirstAndLast()
    {
        ISyncList parent = this.FindNearestParent<ISyncList>();
        if (parent != null)
        {
            Component parentComponent = this.FindNearestParent<Component>();
            if (parentComponent != null)
            {
                parentComponent.RunSynchronously(delegate
                {
                    List<PriorityEntry> list = Pool.BorrowList<PriorityEntry>();
                    // Entries that are not allowed get both flags cleared and are left out of the
                    // ranking, so they can never be first or last.
                    foreach (PriorityEntry element in parent.Elements)
                    {
                        if (!element.IsAllowed)
                        {
                            element.IsFirst.Value = false;
                            element.IsLast.Value = false;
                        }
                        else
                        {
                            list.Add(element);
                        }
                    }
                    // With no allowed entries, only the clearing above happens and no entry is
                    // marked first or last.
                    if (list.Count > 0)
                    {
                        // Sorts by descending priority. For example, priorities 1, 5 and 3 order
                        // as 5, 3, 1, so 5 becomes first and 1 becomes last.
                        list.Sort((PriorityEntry a, PriorityEntry b) => -a.Priority.Value.CompareTo(b.Priority.Value));
                        list[0].IsFirst.Value = true;
                        // With a single allowed entry, that entry is both first and last.
                        list[0].IsLast.Value = list.Count == 1;
                        for (int i = 1; i < list.Count; i++)
                        {
                            list[i].IsFirst.Value = false;
                            list[i].IsLast.Value = i == list.Count - 1;
                        }
                    }
                });
            }
        }
    }

    private void PriorityChanged(SyncField<int> syncField)
    {
        UpdateFirstAndLast();
    }
}
