/*
 * Provides a tagged value to the direct children of its slot, where ParentDataLink components with
 * a matching tag pick it up. When the tag changes, links on enabled child components matching the
 * old tag are refreshed so they can drop the link, and links matching the new tag are refreshed so
 * they can attach. Subclasses supply the data and its change notifications.
 */
using System;

namespace FenrefenEngine;

public abstract class ParentData<T> : Component, IParentData<T>
{
    public readonly Sync<string> Tag;

    private string? _lastTag;

    public abstract T? Data { get; set; }

    string? IParentData<T>.Tag => Tag.Value;

    protected override void OnStart()
    {
        base.OnStart();
        _lastTag = Tag.Value;
        UpdateChildren(_lastTag);
    }

    protected override void OnChanges()
    {
        if (Tag.Value != _lastTag)
        {
            UpdateChildren(_lastTag);
            UpdateChildren(Tag.Value);
            _lastTag = Tag.Value;
        }
    }

    private void UpdateChildren(string? tag)
    {
        foreach (Slot child in Slot.Children)
        {
            child.ForeachComponent(delegate (ParentDataLink<T> l)
            {
                // The double negative selects links whose MatchTag equals the given tag, including
                // null matching null.
                if (!(l.MatchTag.Value != tag))
                {
                    l.UpdateLink();
                }
            }, excludeDisabled: true);
        }
    }

    public abstract void RegisterChanged(Action<IChangeable> callback);

    public abstract void UnregisterChanged(Action<IChangeable> callback);
}
