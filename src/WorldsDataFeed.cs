/*
 * Lists opened worlds and cloud sessions as data feed items, grouping entries that share a world
 * id or an active session into MergedWorldData held in a per-view WorldsDataFeedData object.
 * Enumerate rebuilds that view's groups from scratch, computes their aggregates, then yields only
 * groups that pass the search phrase and the filter fields. ListenToUpdates stores each handler
 * with its view data; world manager and session events then update every stored view, and
 * ProcessUpdate turns each result into an Added, Updated or Removed notification. OnChanges
 * subscribes or unsubscribes those events when the filter fields change and invalidates every
 * listener. RegisterViewData supplies the viewData the other calls cast and use.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Radiant UI/Data Feeds/Feeds")]
public class WorldsDataFeed : Component, IDataFeedComponent
{
    public readonly Sync<bool> ListOpenedWorlds;
    public readonly Sync<bool> ListSessions;
    
    // "Whether multiple worlds, which are not connected by a session, but connected by id, should be grouped together"
    public readonly Sync<bool> MergeByWorldId;
    // "Whether multiple worlds, which are connected by an active session, should be grouped together"
    public readonly Sync<bool> MergeBySessionId;
    
    public readonly Sync<bool> IncompatibleSessions;
    
    public readonly Sync<bool> HeadlessHosts;
    public readonly Sync<bool> UserHosts;
    
    /// <summary>
    /// Zero or less turns the check off in Filter; otherwise a group's aggregate active user count
    /// must reach this value, and MinimumTotalContacts works the same way for contacts.
    /// </summary>
    public readonly Sync<int> MinimumTotalUsers;
    public readonly Sync<int> MinimumTotalContacts;
    
    /// <summary>
    /// Bounds on each session's access level, checked in IsMatch(SessionInfo); OnAwake sets Private
    /// and Anyone so by default no level is excluded by them.
    /// </summary>
    public readonly Sync<SessionAccessLevel> MinSessionAccessLevel;
    public readonly Sync<SessionAccessLevel> MaxSessionAccessLevel;
    
    /// <summary>
    /// Uptime is counted in seconds from SessionBeginTime to the current UTC time; OnAwake sets
    /// MaxUptime to infinity, so by default only MinUptime limits it.
    /// </summary>
    public readonly Sync<double> MinUptime;
    public readonly Sync<double> MaxUptime;
    
    /// <summary>
    /// Each key pairs a handler with its trimmed search phrase, and each value is that listener's
    /// own view data, which the world and session events update separately; Dictionary.Add throws
    /// if an equal key is already present.
    /// </summary>
    Dictionary<SearchPhraseFeedUpdateHandler, WorldsDataFeedData>
        _updateHandlers = new();
    
    
    public bool SupportsBackgroundQuerying => true;

    public async IAsyncEnumerable<DataFeedItem> Enumerate(
        IReadOnlyList<string> path, IReadOnlyList<string> groupKeys, 
        string? searchPhrase, object? viewData)
    {
        // The feed is flat: any non-empty path yields nothing.
        if (path?.Count > 0) yield break;
        var meta = (WorldsDataFeedData) viewData!;
        // Groups are rebuilt on every enumeration, using the current merge settings.
        meta.Clear(MergeByWorldId, MergeBySessionId);
        
        // Open worlds are only listed from a privileged world, and IsValid drops disposed,
        // non-running and overlay worlds.
        if (ListOpenedWorlds.Value && this.World.IsPriviledged())
        {
            List<World> worlds = Pool.BorrowList<World>();
            this.Engine.WorldManager.GetWorlds(worlds);
            foreach (World world in worlds)
            {
                if (!IsValid(world)) continue;
                meta.AddOpenWorld(world);
            }
            Pool.Return(ref worlds);
        }
        
        if (ListSessions.Value)
        {
            List<SessionInfo> sessions = Pool.BorrowList<SessionInfo>();
            this.Engine.Cloud.Sessions.GetSessions(sessions);
            foreach (SessionInfo info in sessions)
            {
                if (!IsValid(info)) continue;
                meta.AddSession(info);
            }
            Pool.Return(ref sessions);
        }
        
        // Aggregates are computed only after all worlds and sessions are added, because merging
        // can put several of them into one group.
        foreach (var data in meta.WorldData)
            data.ComputeAggregateData(this.Engine);
        
        List<string> required = Pool.BorrowList<string>();
        List<string> exclude = Pool.BorrowList<string>();
        List<string> optional = Pool.BorrowList<string>();
        
        // The phrase is split into required, excluded and optional terms that each group is tested
        // against.
        SearchQueryParser.Parse(searchPhrase, required, exclude, optional);
        foreach (var data in meta.WorldData)
        {
            if (!data.MatchesSearchParameters(required, exclude, optional))
                continue;
            
            if (!Filter(data)) continue;
            
            // The submitted mark lets ProcessUpdate send later changes to this group as Updated,
            // or as Removed once it stops matching.
            data.MarkSubmitted();
            yield return ToItem(data);
        }
        
        Pool.Return(ref required);
        Pool.Return(ref exclude);
        Pool.Return(ref optional);
    }
    
    
    public LocaleString PathSegmentName(string segment, int depth)
        => (string)null;
    
    public void ListenToUpdates(IReadOnlyList<string> path, IReadOnlyList<string> groupKeys,
        string? searchPhrase, DataFeedUpdateHandler handler, object? viewData)
    {
        // The phrase is trimmed here and in UnregisterListener so that both build equal keys for
        // the same listener.
        if (path?.Count > 0) return;
        searchPhrase = searchPhrase?.Trim();
        var data = (WorldsDataFeedData) viewData!;
        var sHandler = new SearchPhraseFeedUpdateHandler(handler, searchPhrase);
        _updateHandlers.Add(sHandler, data);
    }
    
    public void UnregisterListener(IReadOnlyList<string> path, IReadOnlyList<string> groupKeys, 
        string? searchPhrase, DataFeedUpdateHandler handler)
    {
        if (path?.Count > 0) return;
        searchPhrase = searchPhrase?.Trim();
        var sHandler = new SearchPhraseFeedUpdateHandler(handler, searchPhrase);
        _updateHandlers.Remove(sHandler);
    }
    
    protected override void OnAwake()
    {
        base.OnAwake();

        ListOpenedWorlds.Value = true;
        ListSessions.Value = true;
        MergeByWorldId.Value = true;
        MergeBySessionId.Value = true;
        HeadlessHosts.Value = true;
        UserHosts.Value = true;
        MinSessionAccessLevel.Value = SessionAccessLevel.Private;
        MaxSessionAccessLevel.Value = SessionAccessLevel.Anyone;
        MaxUptime.Value = double.PositiveInfinity;
    }
    
    
    
    #region EventHandlers
    
    /// <summary>
    /// These flags record whether the event handlers are attached, so they are added once and only
    /// removed if they were added.
    /// </summary>
    bool _openWorldEventsRegistered;
    bool _sessionEventsRegistered;
    
    /// <summary>
    /// Yields the sync members declared directly by the runtime type, so members inherited from
    /// Component do not count as filter fields.
    /// </summary>
    private IEnumerable<SyncElement> FilterProperties
    {
        get
        {
            var type = this.GetType();
            for (var i = 0; i < SyncMemberCount; i++)
            {
                if (this.GetSyncMemberFieldInfo(i).DeclaringType != type)
                    continue;
                if (this.GetSyncMember(i) is SyncElement member)
                    yield return member;
            }
        }
    }
    
    private bool FilterPropertiesChanged
    {
        get
        {
            foreach (SyncElement c in FilterProperties)
                if (c.WasChanged)
                    return true;
            return false;
        }
    }
    
    protected override void OnChanges()
    {
        base.OnChanges();
        // Only changes to the feed's own sync fields matter; their WasChanged flags are reset so
        // the same change is not handled twice.
        if (!FilterPropertiesChanged) return;
        
        foreach (SyncElement c in FilterProperties)
            c.WasChanged = false;
        
        // Uses the same privilege rule as Enumerate, so events are only heard when open worlds
        // would be listed.
        bool listOpenWorlds = ListOpenedWorlds.Value && this.World.IsPriviledged();
        if (listOpenWorlds != _openWorldEventsRegistered)
        {
            if (listOpenWorlds)
            {
                this.World.WorldManager.WorldAdded += WorldManager_WorldAdded;
                this.World.WorldManager.WorldRemoved += WorldManager_WorldRemoved;
                this.World.WorldManager.WorldsChanged += WorldManager_WorldsChanged;
                _openWorldEventsRegistered = true;
            }
            else UnregisterOpenedWorldEvents();
        }

        if (
            (ListSessions.Value || (ListOpenedWorlds.Value && MergeBySessionId.Value))
            != _sessionEventsRegistered)
        {
            if (ListSessions.Value)
            {
                Cloud.Sessions.SessionAdded += Sessions_SessionAdded;
                Cloud.Sessions.SessionRemoved += Sessions_SessionRemoved;
                Cloud.Sessions.SessionUpdated += Sessions_SessionUpdated;
                _sessionEventsRegistered = true;
            }
            else UnregisterSessionEvents();
        }
        
        // this is an approximation, we don't know what changed
        // and this case should be very rare anyway
        foreach (var p in _updateHandlers)
        {
            // Every listener gets PathItemsInvalidated with no item, since a settings change can
            // affect any group.
            p.Key.handler(null!, DataFeedItemChange.PathItemsInvalidated);
        }
    }

    /// <summary>
    /// Filters the changed group against the fields and the handler's phrase, then reconciles with
    /// what the handler has seen. For example, a group that was filtered out and now matches after
    /// an Updated change is sent as Added and marked submitted; a submitted group that stops
    /// matching is sent as Removed and unmarked; a group that never matched sends nothing.
    /// </summary>
    void ProcessUpdate(SearchPhraseFeedUpdateHandler handler, MergedWorldDataResult result)
    {
        if (result.change == DataFeedItemChange.Unchanged)
            return;
        
        // Aggregates are recomputed before Filter because the user and contact thresholds read
        // them.
        result.data.ComputeAggregateData(this.Engine);
        
        bool matches = Filter(result.data);
        
        // The phrase is parsed on each update; a null or empty phrase skips the search test.
        if (matches && !string.IsNullOrEmpty(handler.searchPhrase))
        {
            List<string> required = Pool.BorrowList<string>();
            List<string> exclude = Pool.BorrowList<string>();
            List<string> optional = Pool.BorrowList<string>();
            SearchQueryParser.Parse(handler.searchPhrase, required, exclude, optional);
            if (!result.data.MatchesSearchParameters(required, exclude, optional))
                matches = false;
            
            Pool.Return(ref required);
            Pool.Return(ref exclude);
            Pool.Return(ref optional);
        }
        
        if (!matches)
        {
            if (result.data.Submitted)
            {
                result.data.ClearSubmitted();
                handler.handler(ToItem(result.data), DataFeedItemChange.Removed);
            }
            return;
        }
        
        DataFeedItemChange change = result.change;
        if (change == DataFeedItemChange.Added)
        {
            result.data.MarkSubmitted();
        }
        else if (change == DataFeedItemChange.Updated && !result.data.Submitted)
        {
            change = DataFeedItemChange.Added;
            result.data.MarkSubmitted();
        }
        
        var item = ToItem(result.data);
        handler.handler(item, change);
    }
    
    /// <summary>
    /// UpdateSession can yield several results for one session, and each is processed in turn for
    /// that listener.
    /// </summary>
    private void Sessions_SessionUpdated(SessionInfo info)
    {
        foreach (var handler in _updateHandlers)
        {
            foreach (var result in handler.Value.UpdateSession(info))
                ProcessUpdate(handler.Key, result);
        }
    }
    
    void Sessions_SessionRemoved(SessionInfo info)
    {
        foreach (var handler in _updateHandlers)
            ProcessUpdate(handler.Key, handler.Value.RemoveSession(info));
    }

    void WorldManager_WorldsChanged()
    {
    }
    
    void Sessions_SessionAdded(SessionInfo info)
    {
        foreach (var handler in _updateHandlers)
            ProcessUpdate(handler.Key, handler.Value.AddSession(info));
    }
    
    void WorldManager_WorldRemoved(World world)
    {
        foreach (var handler in _updateHandlers)
            ProcessUpdate(handler.Key, handler.Value.RemoveOpenWorld(world, !ListSessions.Value));
    }
    
    void WorldManager_WorldAdded(World world)
    {
        foreach (var handler in _updateHandlers)
            ProcessUpdate(handler.Key, handler.Value.AddOpenWorld(world));
    }
    
    /// <summary>
    /// Safe to call when nothing is registered: the flag check makes it a no-op, which OnDispose
    /// relies on.
    /// </summary>
    private void UnregisterOpenedWorldEvents()
    {
        if (!_openWorldEventsRegistered)
            return;
        
        this.World.WorldManager.WorldAdded -= WorldManager_WorldAdded;
        this.World.WorldManager.WorldRemoved -= WorldManager_WorldRemoved;
        this.World.WorldManager.WorldsChanged -= WorldManager_WorldsChanged;
        
        _openWorldEventsRegistered = false;
    }

    void UnregisterSessionEvents()
    {
        if (!_sessionEventsRegistered)
            return;
        
        Cloud.Sessions.SessionAdded -= Sessions_SessionAdded;
        Cloud.Sessions.SessionRemoved -= Sessions_SessionRemoved;
        Cloud.Sessions.SessionUpdated -= Sessions_SessionUpdated;
        
        _sessionEventsRegistered = false;
    }
    
    /// <summary>
    /// Handlers are detached before the listener map is cleared, so no event reaches a disposed
    /// feed.
    /// </summary>
    protected override void OnDispose()
    {
        UnregisterOpenedWorldEvents();
        UnregisterSessionEvents();
        _updateHandlers.Clear();
        base.OnDispose();
    }
    #endregion

    
    /// <summary>
    /// A world counts only if it is not disposed, is in the Running state, and is not focused as an
    /// overlay or private overlay.
    /// </summary>
    bool IsValid(World world)
    {
        if (world.IsDisposed)
            return false;
        
        if (world.State != FenrefenEngine.World.WorldState.Running)
            return false;
        
        if (world.Focus == FenrefenEngine.World.WorldFocus.Overlay || world.Focus == FenrefenEngine.World.WorldFocus.PrivateOverlay)
            return false;
        
        return true;
    }
    
    /// <summary>
    /// From a non-privileged world, sessions at ContactsPlus access or lower, or flagged
    /// HideFromListing, are never shown.
    /// </summary>
    bool IsValid(SessionInfo info)
    {
        // priviledged worlds can list anything
        if (this.World.IsPriviledged())
            return true;
        
        if (info.AccessLevel <= SessionAccessLevel.ContactsPlus)
            return false;
        if (info.HideFromListing)
            return false;
        
        return true;
    }
    
    /// <summary>
    /// Thresholds are checked against the group's aggregates first, then the record, sessions and
    /// worlds are tested through the group's own filter methods with the IsMatch predicates, only
    /// when the group has any.
    /// </summary>
    bool Filter(MergedWorldData data)
    {
        if (MinimumTotalUsers.Value > 0 && data.TotalAggregateActiveUsers < MinimumTotalUsers.Value)
            return false;
        
        if (MinimumTotalContacts.Value > 0 && data.TotalAggregateContacts < MinimumTotalContacts.Value)
            return false;
        
        if (data.record is not null && !IsMatch(data.record))
            return false;
        
        if (data.HasAnySessions && !data.MatchesSessionFilter(IsMatch))
            return false;
        if (data.HasAnyWorlds && !data.MatchesWorldFilter(IsMatch))
            return false;
        
        return true;
    }
    
    
    DataFeedItem ToItem(MergedWorldData data)
        => new MergedWorldDataFeedItem(data);
    
    
    #region Filter Functions
    
    bool IsMatch(SkyFrost.Base.Record record)
    {
        return true;
    }
    
    bool IsMatch(World world)
    {
        if (!IsValid(world)) return false;
        
        return true;
    }
    
    /// <summary>
    /// Applies IsValid first, then the compatibility, host type, access level and uptime fields.
    /// </summary>
    bool IsMatch(SessionInfo info)
    {
        if (!IsValid(info)) return false;
        
        if (!IncompatibleSessions.Value && !info.IsCompatible())
            return false;
        
        // With session listing off, a session passes only if a local world has its session id, so
        // groups keep just the sessions of opened worlds.
        if (!ListSessions.Value)
            if (this.Engine.WorldManager.GetWorld(w => w.SessionId == info.SessionId) is null)
                return false;
        
        if (info.HeadlessHost && !HeadlessHosts.Value)
            return false;
        if (!info.HeadlessHost && !UserHosts.Value)
            return false;
        
        if (info.AccessLevel < MinSessionAccessLevel.Value || info.AccessLevel > MaxSessionAccessLevel.Value)
            return false;
        
        // For example, a session begun 90 seconds ago gives 90 here, tested against MinUptime and
        // MaxUptime.
        var uptimeSeconds = (DateTime.UtcNow - info.SessionBeginTime).TotalSeconds;
        if (!uptimeSeconds.IsBetween(MinUptime, MaxUptime))
            return false;
        
        return true;
    }
    
    #endregion
    
    
    /// <summary>
    /// Each view gets its own data object, which Enumerate and ListenToUpdates cast viewData back
    /// to.
    /// </summary>
    public object RegisterViewData()
        => new WorldsDataFeedData();
    
    public void UnregisterViewData(object data)
    { }
}

/// <summary>
/// Pairs a group with the change that an add, update or remove on the view data reported;
/// ProcessUpdate ignores Unchanged results.
/// </summary>
public readonly struct MergedWorldDataResult
{
    public readonly MergedWorldData data;
    public readonly DataFeedItemChange change;

    public MergedWorldDataResult(MergedWorldData data, DataFeedItemChange change)
    {
        this.data = data;
        this.change = change;
    }
}
