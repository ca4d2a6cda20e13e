using System;
using System.Collections.Generic;
using Elements.Core;

#nullable enable
namespace FenrefenEngine;

/// <summary>
/// An entry of a setting's priority list, known by its ID. It can be moved up and down the list,
/// or to either end; the list's data feed items are set up from it.
/// </summary>
public abstract class PriorityEntry<T> : PriorityEntry
{
    public readonly Sync<T> EntryID;

    /// <summary>
    /// The allowed entries of the containing list, except this one.
    /// </summary>
    private List<PriorityEntry> GetOthers()
    {
        List<PriorityEntry> others = new List<PriorityEntry>();
        ISyncList? list = this.FindNearestParent<ISyncList>();
        if (list != null)
        {
            foreach (PriorityEntry element in list.Elements)
            {
                if (element != this && element.IsAllowed)
                {
                    others.Add(element);
                }
            }
        }
        return others;
    }

    /// <summary>
    /// Swaps priorities with the nearest allowed entry above this one.
    /// </summary>
    [SyncMethod(typeof(Action), new string[] { })]
    public void MoveUp()
    {
        Swap(GetOthers().FindAll((PriorityEntry e) => e.Priority.Value >= Priority.Value), higher: true);
    }

    /// <summary>
    /// Swaps priorities with the nearest allowed entry below this one.
    /// </summary>
    [SyncMethod(typeof(Action), new string[] { })]
    public void MoveDown()
    {
        Swap(GetOthers().FindAll((PriorityEntry e) => e.Priority.Value <= Priority.Value), higher: false);
    }

    private void Swap(List<PriorityEntry> candidates, bool higher)
    {
        if (candidates.Count == 0)
        {
            return;
        }
        candidates.Sort((PriorityEntry a, PriorityEntry b) => a.Priority.Value.CompareTo(b.Priority.Value));
        PriorityEntry other = higher ? candidates[0] : candidates[candidates.Count - 1];
        int priority = other.Priority.Value;
        // Equal priorities are parted so the move still changes the order.
        other.Priority.Value = priority == Priority.Value ? (higher ? priority - 1 : priority + 1) : Priority.Value;
        Priority.Value = priority;
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void MakeFirst()
    {
        int max = Priority.Value;
        foreach (PriorityEntry other in GetOthers())
        {
            max = Math.Max(max, other.Priority.Value + 1);
        }
        Priority.Value = max;
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void MakeLast()
    {
        int min = Priority.Value;
        foreach (PriorityEntry other in GetOthers())
        {
            min = Math.Min(min, other.Priority.Value - 1);
        }
        Priority.Value = min;
    }

    /// <summary>
    /// Sets the item up to show this entry of setting S (found by the setting's getter with the
    /// item's key): its priority as the value when setupValueField, and with setOrder its first and
    /// last flags and the actions that move it.
    /// </summary>
    public void InitSetup<S>(DataFeedOrderedItem<int> item, string getter, bool setOrder, bool setupValueField) where S : SettingComponent
    {
        string key = item.ItemKey;
        Action<IField<int>>? value = setupValueField ? delegate(IField<int> f)
        {
            f.SyncWithSetting<int, S>("Priority", getter, key);
        } : null;
        if (!setOrder)
        {
            item.InitSetupValue(value);
            return;
        }
        Action<SyncDelegate<Action>> Proxy(string method)
        {
            return delegate(SyncDelegate<Action> f)
            {
                f.ProxySettingAction(typeof(S), method, getter, key);
            };
        }
        item.InitSetup(value, delegate(IField<bool> f)
        {
            f.SyncWithSetting<bool, S>("IsFirst", getter, key);
        }, delegate(IField<bool> f)
        {
            f.SyncWithSetting<bool, S>("IsLast", getter, key);
        }, Proxy("MoveUp"), Proxy("MoveDown"), Proxy("MakeFirst"), Proxy("MakeLast"), "Settings.Priority.MoveUp".AsLocaleKey(), "Settings.Priority.MoveDown".AsLocaleKey(), "Settings.Priority.MakeFirst".AsLocaleKey(), "Settings.Priority.MakeLast".AsLocaleKey());
    }
}
