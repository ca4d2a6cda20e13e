/*
 * Shows a window of a list of feed items by instantiating one Template copy per item under Root,
 * and reuses those copies on later calls. Set stores the last items and view, trims or extends the
 * copies to the window size, and updates each remaining copy in place. Changes to Root, Offset or
 * MaxItems schedule a single deferred Set with the stored items.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public class FeedSubTemplate<TItem, TTemplate> : SyncObject
    where TItem : DataFeedItem 
    where TTemplate : FeedItemInterface
{
    public readonly SyncRef<TTemplate> Template;
    public readonly SyncRef<Slot> Root;
    public readonly Sync<int> MaxItems;
    public readonly Sync<int> Offset;

    private bool _isDirty;
    private IList<TItem>? _lastItems;
    private IDataFeedView? _lastView;
    private List<TTemplate>? _currentItems;
    
    protected override void OnAwake()
    {
        base.OnAwake();
        // The default of int.MaxValue means there is no limit on shown items.
        MaxItems.Value = int.MaxValue;
        Root.OnTargetChange += Root_OnTargetChange;
        MaxItems.OnValueChange += MaxItems_OnValueChange;
        Offset.OnValueChange += Offset_OnValueChange;
    }

    public void Set(IList<TItem>? items, IDataFeedView view)
    {
        // Items and view are stored even when Template or Root is unset, so a later deferred Set
        // can use them.
        _lastItems = items;
        _lastView = view;
        
        if (Template.Target == null || Root.Target == null)
            return;
        
        int totalCount = items?.Count ?? 0;
        // Example: 10 items with Offset 3 and MaxItems 5 give min(7, 5) = 5 copies, showing items
        // 3 to 7.
        int targetCount = MathX.Max(totalCount - Offset.Value, 0);
        targetCount = MathX.Min(targetCount, MaxItems.Value);
        
        _currentItems ??= [];
        // Copies destroyed elsewhere are dropped first, so the count reflects live copies and any
        // missing ones are recreated.
        _currentItems.RemoveAll(t => t.IsDestroyed);
        while (_currentItems.Count > targetCount)
        {
            _currentItems[^1].Slot.Destroy();
            _currentItems.RemoveAt(_currentItems.Count - 1);
        }
        
        for (int i = 0; i < targetCount; i++)
        {
            TItem item = default!;

            int exactIndex = i + Offset.Value;
            // Indices outside the list, as with a negative Offset, leave the item at its default.
            if (exactIndex >= 0 && exactIndex < totalCount)
                item = items![exactIndex];
            
            if (_currentItems.Count == i)
            {
                var result = Template.Target.Instantiate(Root, _lastView, item);
                _currentItems.Add((TTemplate)result.primaryItem);
            }
            else
                _currentItems[i].Update(_lastView, item);
        }
        
        _isDirty = false;
    }

    private void MarkItemsDirty()
    {
        // Several changes before the deferred call collapse into one Set, and SetItems does
        // nothing if Set has already run and cleared the flag.
        if (_isDirty)
            return;

        this.FindNearestParent<Component>()!.RunSynchronously(SetItems, false);
        _isDirty = true;
        return;

        void SetItems()
        {
            if (!_isDirty)
                return;
            
            Set(_lastItems, _lastView!);
        }
    }

    private void Root_OnTargetChange(SyncRef<Slot> reference)
        => MarkItemsDirty();

    private void Offset_OnValueChange(SyncField<int> syncField)
        => MarkItemsDirty();

    private void MaxItems_OnValueChange(SyncField<int> syncField)
        => MarkItemsDirty();
}
