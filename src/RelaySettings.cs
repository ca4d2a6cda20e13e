/*
 * Networking settings for relay use: whether to always use a relay, and whether to pick the
 * closest available one or follow a user-ordered priority list. The list follows the cloud's relay
 * nodes on start and on each AvailableNodesChanged event. Each named node gets its entry updated,
 * and entries no longer reported are marked unavailable rather than removed.
 * RelayPrioritiesEnabled is kept as the inverse of UseClosestAvailableRelay. EntryToItem and
 * GetEntry let a settings feed build one ordered item per entry and find entries again by key.
 */
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using SkyFrost.Base;

#nullable enable
namespace FenrefenEngine;

[AutoRegisterSetting]
[SettingCategory("Networking")]
[Category("Hidden")]
public class RelaySettings : SettingComponent<RelaySettings>
{
    [SettingProperty(null, null, null, false, 0L, null, null, false)]
    public readonly Sync<bool> AlwaysUseRelay;

    [SettingProperty(null, null, null, false, 0L, null, null, false)]
    public readonly Sync<bool> UseClosestAvailableRelay;

    [SettingSubcategoryList("EntryToItem", "Priority", "RelayPrioritiesEnabled", null, null, null)]
    public readonly SyncList<RelayPriorityEntry> RelayPriorities;

    public readonly Sync<bool> RelayPrioritiesEnabled;

    private DataFeedItem EntryToItem(ISyncMember item)
    {
        RelayPriorityEntry entry = (RelayPriorityEntry)item;
        DataFeedOrderedItem<int> feedItem = new DataFeedOrderedItem<int>();
        feedItem.InitBase(entry.EntryID.Value, null, null, entry.EntryID.Value + " <size=75%>(" + entry.RelayIP.Value + ")</size>", (System.Uri)null, null, delegate(IField<bool> f)
        {
            // The item's toggle is bound to IsAvailable on the entry that GetEntry returns for
            // this item's key.
            f.SyncWithSetting<bool, RelaySettings>("IsAvailable", "GetEntry", feedItem.ItemKey);
        });
        // The sort key is the negated priority, so priority 5 gives -5 and priority 2 gives -2.
        feedItem.InitSorting(() => -(int)entry.Priority);
        entry.InitSetup<RelaySettings>(feedItem, "GetEntry", setOrder: true, setupValueField: true);
        return feedItem;
    }

    [SyncMethod(typeof(SubsettingGetter), new string[] { })]
    public SyncObject GetEntry(string key)
    {
        // Returns null when no entry has this key.
        return RelayPriorities.FirstOrDefault((RelayPriorityEntry e) => e.EntryID.Value == key);
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        UseClosestAvailableRelay.Value = true;
        base.Engine.Cloud.NetworkNodes.AvailableNodesChanged += OnAvailableNodesChanged;
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        RelayPrioritiesEnabled.Value = !UseClosestAvailableRelay.Value;
    }

    protected override void OnStart()
    {
        base.OnStart();
        // Applies the current node list at start, so entries are filled without waiting for the
        // next change event.
        OnAvailableNodesChanged(Cloud.NetworkNodes);
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        // Unsubscribes so that a disposed component no longer receives node changes.
        base.Engine.Cloud.NetworkNodes.AvailableNodesChanged -= OnAvailableNodesChanged;
    }

    private void OnAvailableNodesChanged(INetworkNodeManager manager)
    {
        RunSynchronously(delegate
        {
            // Starts with the entries that are currently available and removes each one whose node
            // is reported; any that remain are marked unavailable. For example, with A and B
            // available and nodes B and C reported, C is set up and A becomes unavailable.
            Dictionary<string, RelayPriorityEntry> dictionary = Pool.BorrowDictionary<string, RelayPriorityEntry>();
            foreach (RelayPriorityEntry relayPriority in RelayPriorities)
            {
                if (relayPriority.IsAvailable.Value)
                {
                    dictionary.Add(relayPriority.EntryID.Value, relayPriority);
                }
            }
            foreach (NetworkNodeInfo node in manager.GetNodes(NetworkNodeType.Relay, 2, base.Engine.NodePreference, base.Engine.UniverseId))
            {
                // Nodes without a name have no key to match an entry, so they are skipped.
                if (!string.IsNullOrEmpty(node.NodeName))
                {
                    RelayPriorityEntry relayPriorityEntry = RelayPriorities.EnsureEntry(node.NodeName);
                    relayPriorityEntry.RelayIP.Value = node.Address;
                    relayPriorityEntry.CurrentUsers.Value = node.UserCount;
                    relayPriorityEntry.IsAvailable.Value = true;
                    dictionary.Remove(node.NodeName);
                }
            }
            foreach (KeyValuePair<string, RelayPriorityEntry> item in dictionary)
            {
                item.Value.IsAvailable.Value = false;
            }
            Pool.Return(ref dictionary);
        });
    }
}
