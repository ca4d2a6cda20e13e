/*
 * Mirrors one path segment into a label field. Assign drives PathSegment from a source string
 * field and records the depth. Each change then writes the segment into the ItemName field, first
 * passing it with its depth through NameConverter when one is set.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Radiant UI/Navigation")]
public class BreadcrumbInterface : Component
{
    public readonly SyncDelegate<PathSegmentConverter> NameConverter;

    public readonly SyncRef<IField<string>> ItemName;

    public readonly Sync<string> PathSegment;

    public readonly Sync<int> ItemDepth;

    public void Assign(IField<string> nameSource, int depth, PathSegmentConverter converter = null)
    {
        PathSegment.DriveFrom(nameSource);
        ItemDepth.Value = depth;
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        if (ItemName.Target == null)
        {
            return;
        }
        // An empty or null segment skips the converter and is written to the label as is.
        LocaleString itemName = PathSegment.Value;
        if (!string.IsNullOrEmpty(itemName.content) && NameConverter.Target != null)
        {
            itemName = NameConverter.Target(itemName.content, ItemDepth.Value);
        }
        ItemName.TrySetTarget(itemName);
    }
}
