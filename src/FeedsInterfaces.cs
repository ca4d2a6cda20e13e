/*
 * When a view assigns a data feed item, each of these interface components passes its referenced
 * delegate, fields or list to that item, but only if the item is of the matching type. Set always
 * runs the base Set first, and any reference whose target is null is skipped.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category("Radiant UI/Data Feeds/Interfaces")]
public class FeedActionInterface : FeedItemInterface
{
    public readonly SyncRef<SyncDelegate<Action>> Action;
    public readonly SyncRef<IField<bool>> Highlight;

    public override void Set(IDataFeedView view, DataFeedItem item)
    {
        base.Set(view, item);
        if (item is DataFeedAction action)
        {
            if (Action.Target is not null)
                action.SetupAction(Action.Target);
            // The item's SetupHighlight can be null, so both it and the referenced field are
            // checked before it is called.
            if (Highlight.Target is not null && action.SetupHighlight is not null)
                action.SetupHighlight(Highlight.Target);
        }
    }
}

[Category("Radiant UI/Data Feeds/Interfaces")]
public class FeedValueActionInterface<T> : FeedItemInterface
{
    public readonly SyncRef<SyncDelegate<Action<T>>> Action;
    public readonly SyncRef<IField<T>> Value;
    public readonly SyncRef<IField<bool>> Highlight;

    public override void Set(IDataFeedView view, DataFeedItem item)
    {
        base.Set(view, item);
        // An item of another type gets only the base Set, and this component's references stay
        // unchanged.
        if (item is DataFeedValueAction<T> action)
        {
            if (Action.Target is not null)
                action.SetupAction(Action.Target);
            if (Value.Target is not null)
                action.SetupValue(Value.Target);
            if (Highlight.Target is not null && action.SetupHighlight is not null)
                action.SetupHighlight(Highlight.Target);
        }
    }
}

[Category("Radiant UI/Data Feeds/Interfaces")]
public class FeedCategoryInterface : FeedItemInterface
{
    public readonly SyncRef<SyncFieldList<string>> Path;

    public override void Set(IDataFeedView view, DataFeedItem item)
    {
        base.Set(view, item);
        if (item is DataFeedCategory category && Path.Target is not null)
        {
            // Clearing first drops any path left from a previously assigned item; with no
            // override, a key "Audio" yields ["Audio"].
            Path.Target.Clear();
            if (category.OverrideSubpath is not null)
                Path.Target.AddRange(category.OverrideSubpath);
            else
                Path.Target.Add(category.ItemKey);
        }
    }
}
