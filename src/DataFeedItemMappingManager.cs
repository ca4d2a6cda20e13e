/*
 * Builds and tracks the UI slots for data feed items under ContainerRoot, using TemplateMapper to
 * choose a template for each item. BeginNewGeneration must run first: it creates or clears both
 * lookup tables, destroys earlier children and fires OnGenerationStarted. AddItem then
 * instantiates items recursively, keyed by ItemKey, and registers group containers by path so that
 * later grouped items nest inside them. RemoveItem, UpdateItem and SortItems act on the stored
 * entries by key.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public class DataFeedItemMappingManager : SyncObject
{
    /// <summary>
    /// Holds what one instantiated item keeps: the source item, the top slot to destroy or reorder,
    /// and the interface to update.
    /// </summary>
    public readonly struct ItemData(DataFeedItem item, Slot root, FeedItemInterface @interface)
    {
        public readonly DataFeedItem item = item;
        public readonly Slot root = root;
        public readonly FeedItemInterface @interface = @interface;
    }
    
    public readonly SyncRef<Slot> ContainerRoot;
    public readonly SyncRef<DataFeedItemMapper> TemplateMapper;
    public readonly SyncDelegateList<Action> OnGenerationStarted;
    
    private PathDictionary<string, Slot>? _itemGroups;
    private Dictionary<string, ItemData>? _items;
    private IDataFeedView _view;
    
    /// <summary>
    /// True only when a parent view was found on awake and both references are set.
    /// </summary>
    public bool IsValid => _view != null && ContainerRoot.Target != null && TemplateMapper.Target != null;

    protected override void OnAwake()
    {
        base.OnAwake();
        _view = this.FindNearestParent<IDataFeedView>();
    }

    public void BeginNewGeneration()
    {
        if (_itemGroups == null)
            _itemGroups = new PathDictionary<string, Slot>();
        else
            _itemGroups.Clear();
            
        if (_items == null)
            _items = new Dictionary<string, ItemData>();
        else
            _items.Clear();

        ContainerRoot.Target?.DestroyChildren();
        
        foreach (var handler in OnGenerationStarted)
            handler?.Invoke();
    }

    public void AddItem(DataFeedItem item)
        => AddItem(item, ContainerRoot.Target!);

    private void AddItem(DataFeedItem item, Slot root)
    {
        var mapping = TemplateMapper.Target!.FindMapping(item);
        // Items without a matching mapping are skipped, along with all of their sub items.
        if (mapping == null)
        {
            return;
        }
        
        // Grouped items go into the container registered for their GroupingParameters path; if
        // none is registered, they stay under the given root.
        if (item.IsInGroup && _itemGroups!.TryGetValue(item.GroupingParameters, out Slot groupSlot))
            root = groupSlot;

        var result = mapping.Value.Instantiate(root, _view, item, _walkedItems);
        result.topRoot.PersistentSelf = false;
        // Add throws if two items share an ItemKey within one generation.
        _items!.Add(item.ItemKey, new ItemData(item, result.topRoot, result.primaryItem));
        
        if (item is DataFeedGroup)
        {
            var group = result.topRoot.GetComponentInChildren<FeedGroupInterface>(i => i.ChildContainer.Target != null);
            if (group != null)
            {
                // A group's path is its grouping parameters plus its own key: parameters [a, b]
                // and key c give [a, b, c], which is the path that later items with those grouping
                // parameters look up.
                string[] pathSegments = new string[
                    (item.GroupingParameters?.Count ?? 0) + 1 // + 1 for itself
                ];
                for (int i = 0; i < (item.GroupingParameters?.Count ?? 0); i++)
                    pathSegments[i] = item.GroupingParameters![i];
                
                pathSegments[^1] = item.ItemKey;
                
                root = group.ChildContainer.Target!;
                // TryAdd keeps the first container registered for a path, yet this group's sub
                // items still nest here because root was reassigned.
                _itemGroups!.TryAdd(pathSegments, root);
            }
        }

        if (item.HasSubItems)
        {
            // Sub items are built under root, which is the group's child container when one was
            // found.
            foreach (var i in item.SubItems)
                AddItem(i, root);
        }
    }

    public void RemoveItem(DataFeedItem item)
    {
        if (_items!.TryGetValue(item.ItemKey, out var data))
        {
            if (data.item.HasSubItems)
            {
                // Children are removed first, each by its own key.
                foreach (var sub in data.item.SubItems)
                    RemoveItem(sub);
            }

            if (data.item is DataFeedGroup)
            {
                var group = data.root.GetComponentInChildren<FeedGroupInterface>(g => g.ChildContainer.Target != null);
                if (group != null)
                {
                    var parameters = data.item.GroupingParameters;
                    string[] pathSegments = new string[(parameters?.Count ?? 0) + 1];
                    for (int p = 0; p < (parameters?.Count ?? 0); p++)
                        pathSegments[p] = parameters![p];

                    pathSegments[^1] = data.item.ItemKey;

                    // The path is removed only while it still points at this group's container, so
                    // a different group registered under the same path stays.
                    if (_itemGroups!.TryGetValue(pathSegments, out Slot groupSlot) && groupSlot == group.ChildContainer.Target)
                        _itemGroups.Remove(pathSegments);
                }
            }

            data.root.Destroy();
            _items.Remove(item.ItemKey);
        }
    }

    public void UpdateItem(DataFeedItem item)
    {
        // Unknown keys are ignored; the existing interface is updated in place rather than
        // rebuilt.
        if (_items!.TryGetValue(item.ItemKey, out var data))
            data.@interface.Update(_view, item);
    }

    public void SortItems()
    {
        foreach (var item in _items!)
            item.Value.root.OrderOffset = item.Value.item.SortingOrder;
    }

    /// <summary>
    /// A single set shared by every Instantiate call made through AddItem.
    /// </summary>
    private HashSet<FeedItemInterface> _walkedItems = new HashSet<FeedItemInterface>();
}
