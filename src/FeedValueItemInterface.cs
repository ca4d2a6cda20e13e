/*
 * Binds a feed value item to interface fields. After the base setup, items carrying a value of the
 * same type T get the Value field and, when provided, the formatting field wired up; other items
 * receive only the base setup.
 */
namespace FenrefenEngine;

[Category(["Radiant UI/Data Feeds/Interfaces"])]
public abstract class FeedValueItemInterface<T> : FeedItemInterface
{
    public readonly SyncRef<IField<T>> Value;
    public readonly SyncRef<IField<string>> Formatting;
    
    public override void Set(IDataFeedView view, DataFeedItem item)
    {
        base.Set(view, item);
        if (item is DataFeedValueElement<T> valueItem)
        {
            if (Value.Target != null)
                valueItem.SetupValue(Value.Target);
            
            if (Formatting.Target != null)
                valueItem.SetupFormatting?.Invoke(Formatting.Target);
        }
    }
}
