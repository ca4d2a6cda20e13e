/*
 * Builds a sorted, filtered and paged list of world entries for a browsing UI by merging up to
 * four sources: sessions from the cloud session list, worlds open in this engine, published world
 * records from a paged cloud search, and optionally world records saved on this machine. Engine
 * events and edited sync fields set per-source dirty flags. OnChanges, on the client that does the
 * updating, starts UpdateList, which waits out a sort delay, refreshes the dirty sources on a
 * background thread, rebuilds the keyed Item dictionary and calls SubmitList. SubmitList
 * refilters, sorts and slices the items, then binds each visible item to a pooled LegacyWorldItem
 * slot on the world thread. Only one UpdateList runs at a time; requests made meanwhile rerun it
 * once it ends.
 */
using Elements.Core;
using EnumsNET;
using FenrefenEngine.Store;
using FenrefenEngine.UIX;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;

#nullable enable
namespace FenrefenEngine
{
    /// <summary>
    /// The component keeps user-editable sync fields next to unsynced working state (the item
    /// dictionary, slot pool, dirty flags and parsed search terms), and only the updating client
    /// fills and uses that state.
    /// </summary>
    [Category("Radiant UI/World Browsing/Legacy")]
    [OldTypeName("FenrefenEngine.WorldListManager")]
    public class LegacyWorldListManager : Component
    {
        /// <summary>
        /// Ordering keys. Name, CreationDate, LastUpdateDate, FirstPublishTime, TotalVisits and
        /// Random also map to a cloud search sort in GetSearchSortParameter; the others are only
        /// compared locally in CompareItems.
        /// </summary>
        public enum SortParameter
        {
            /// <summary>
            /// Number of optional search terms the item matches, counted in Item.UpdateMetadata.
            /// </summary>
            SearchScore,
            Name,
            /// <summary>
            /// Number of locally open worlds merged into the item.
            /// </summary>
            OpenedWorldCount,
            /// <summary>
            /// Number of sessions merged into the item.
            /// </summary>
            TotalSessionCount,
            /// <summary>
            /// Sum of TotalActiveUsers over the item's sessions.
            /// </summary>
            TotalUserCount,
            CreationDate,
            LastUpdateDate,
            FirstPublishTime,
            TotalVisits,
            /// <summary>
            /// Time of the last local visit from LocalDB, or DateTime.MinValue when there is none.
            /// </summary>
            LastVisit,
            /// <summary>
            /// Uses the records' RandomOrder when both items have records, otherwise a random -1, 0
            /// or 1.
            /// </summary>
            Random
        }
        /// <summary>
        /// Descending negates the comparison result in CompareItems.
        /// </summary>
        public enum SortDirection
        {
            Ascending,
            Descending
        }
        /// <summary>
        /// Applies only in Filter, to items with no record, no open world and zero total users.
        /// </summary>
        public enum EmptySessionFilter
        {
            HideAll,
            /// <summary>
            /// Keeps such an empty item only if at least one of its sessions has a headless host.
            /// </summary>
            OnlyHeadless,
            ShowAll
        }
        /// <summary>
        /// Pairs a watched sync field with the dirty group its change marks; the default value,
        /// with a null element, ends the table walk in OnChanges.
        /// </summary>
        private readonly record struct InvalidationInfo(SyncElement? element, InvalidationGroup group)
        {
            public bool IsNull => this.element == null;
        }
        /// <summary>
        /// Selects which cached source UpdateList must refresh when a watched field changes.
        /// </summary>
        private enum InvalidationGroup
        {
            /// <summary>
            /// Only refilter and resort the items already held; no source is fetched again.
            /// </summary>
            Sort,
            OpenedWorlds,
            Sessions,
            PublishedWorlds,
            /// <summary>
            /// Sets every dirty flag, because changing how items are keyed affects every source.
            /// </summary>
            All
        }
        /// <summary>
        /// One list entry, keyed by a record id, a world id or a session id. It holds an optional
        /// record plus the sessions and open worlds merged under that key, along with metadata
        /// cached by UpdateMetadata for Filter and CompareItems.
        /// </summary>
        private class Item
        {
            public readonly Engine engine;
            public readonly LegacyWorldListManager manager;
            /// <summary>
            /// Key in _items, where it is compared case-insensitively.
            /// </summary>
            public readonly string id;
            public Record? record;
            /// <summary>
            /// Position of the record in the cloud search results, used for the server-sorted keys.
            /// It is 0 for local records and for items whose record was dropped.
            /// </summary>
            public int recordIndex;
            /// <summary>
            /// Refilled on every rebuild in UpdateList; the list is cleared first, and AddRecords
            /// clears it again for record items.
            /// </summary>
            public SlimList<SessionInfo> sessions;
            public SlimList<World> worlds;
            /// <summary>
            /// Slot currently showing this item. It is null while the item is outside the visible
            /// window, or after its slot went back to the pool.
            /// </summary>
            public LegacyWorldItem? worldItem;
            public DateTime lastVisit;
            public string? mainName;
            public int totalUsers;
            public int totalContacts;
            public float searchScore;
            public bool IsVisited => lastVisit != DateTime.MinValue;
            public Item(LegacyWorldListManager manager, string id)
            {
                this.manager = manager;
                this.engine = manager.Engine;
                this.id = id;
            }
            /// <summary>
            /// Recomputes the derived fields on the background thread in SubmitList, just before
            /// Filter and sorting. It reads manager._optionalTerms, so the terms must already be
            /// parsed by UpdateList. The name comes from the record, then the first session, then
            /// the first world. Example: sessions with 3 and 4 active users give totalUsers 7.
            /// </summary>
            public async ValueTask UpdateMetadata()
            {
                this.mainName = this.record?.Name ?? this.sessions.FirstOrDefault()?.Name ?? this.worlds.FirstOrDefault()?.Name;
                this.totalUsers = this.sessions.Sum(s => s.TotalActiveUsers);
                this.totalContacts = this.sessions.Sum(s => engine.Cloud.Contacts.CountPresentContacts(s));
                // Each optional term the item contains adds 1. Example: terms "cat" and "zoo" with
                // the name "Cat Cafe" give a score of 1, because the match ignores case.
                this.searchScore = 0;
                foreach (string term in manager._optionalTerms)
                {
                    if (LegacyWorldListManager.ContainsTerm(this, term))
                        searchScore += 1;
                }
                // Reset before the lookup, so an item whose record is gone, or that has none,
                // counts as not visited.
                this.lastVisit = DateTime.MinValue;
                if (this.record != null)
                {
                    // Visits are looked up by the record URL string, so only items with a record
                    // can ever be visited; ConfigureAwait(false) stays off the world thread.
                    LocalVisit? visit = await this.engine.LocalDB.GetVisitAsync(this.record.GetUrl(engine.Cloud.Platform).OriginalString).ConfigureAwait(false);
                    if (visit != null)
                    {
                        this.lastVisit = visit.lastVisit;
                    }
                }
            }
            /// <summary>
            /// Debug summary of the item's key, cached metadata and source counts.
            /// </summary>
            public override string ToString()
            {
                return $"Id: {id}, Name: {mainName}, TotalUsers: {totalUsers}, WorldCount: {worlds.Count}, SessionCount: {sessions.Count}, HasRecord: {record != null}, RecordIndex: {recordIndex}, TotalPeople: {totalUsers}";
            }
        }
        /// <summary>
        /// One synced sort key. Its position in SortProperties sets its priority, with the first
        /// entry deciding first.
        /// </summary>
        public class SortProperty : SyncObject
        {
            public readonly Sync<SortParameter> Parameter;
            public readonly Sync<SortDirection> Direction;

            public void Set(SortParameter parameter, SortDirection direction) { this.Parameter.Value = parameter; this.Direction.Value = direction; }
        }
        /// <summary>
        /// Immutable copy of a SortProperty, rebuilt at the start of each UpdateList so that
        /// background sorting reads values that stay fixed during the run.
        /// </summary>
        private readonly struct SortInfo
        {
            public readonly SortParameter parameter;
            public readonly SortDirection direction;
            public SortInfo(SortParameter parameter, SortDirection direction)
            {
                this.parameter = parameter;
                this.direction = direction;
            }
        }
        /// <summary>
        /// Upper bound on visible plus pooled item slots; SubmitList destroys pooled slots beyond
        /// it.
        /// </summary>
        public const int MAX_WORLD_ITEM_POOL_SIZE = 40;
        /// <summary>
        /// Chooses which user's client runs the updates (see IsLocalUserUpdating); it is also
        /// copied onto every item slot handed out.
        /// </summary>
        public readonly UserRef UpdatingUser;
        /// <summary>
        /// When set, new item slots are duplicates of this template's slot, which takes precedence
        /// over WorldItemType.
        /// </summary>
        public readonly SyncRef<LegacyWorldItem> WorldItemTemplate;
        public readonly SyncType WorldItemType;
        public readonly Sync<bool> ShowOpenedWorlds;
        public readonly Sync<bool> ShowSessions;
        public readonly Sync<bool> ShowPublishedWorlds;
        public readonly Sync<bool> ShowLocallySavedWorlds;
        public readonly Sync<bool> MergeSessionsByWorldId;
        /// <summary>
        /// Seconds between automatic refreshes once no item has been hovered for 0.5 s (default 5).
        /// </summary>
        public readonly Sync<float> IdleSortDelay;
        /// <summary>
        /// Seconds between refreshes while items are being hovered (default 20), which keeps the
        /// list steady under the pointer.
        /// </summary>
        public readonly Sync<float> InteractingSortDelay;
        /// <summary>
        /// Parsed by SearchQueryParser into optional, required and excluded terms. These terms feed
        /// both the cloud search tags and the local Filter.
        /// </summary>
        public readonly Sync<string> SearchTerm;
        public readonly Sync<string> SubmittedTo;
        public readonly Sync<bool> OnlyFeatured;
        public readonly Sync<bool> OwnWorlds;
        public readonly Sync<string> ByOwner;
        public readonly Sync<SkyFrost.Base.OwnerType> OwnerType;
        public readonly Sync<DateTime?> MinDate;
        public readonly Sync<DateTime?> MaxDate;
        /// <summary>
        /// Size of the visible window and the batch size of the cloud search.
        /// </summary>
        public readonly Sync<int> MaxItems;
        /// <summary>
        /// Number of sorted and filtered items placed before the window. While it is above 0,
        /// session and open-world refreshes are postponed.
        /// </summary>
        public readonly Sync<int> SkipItems;
        public readonly Sync<EmptySessionFilter> EmptySessions;
        public readonly Sync<bool> IncompatibleSessions;
        public readonly Sync<bool> OnlyHeadlessHosts;
        /// <summary>
        /// Inclusive lower bound on the summed active users; the default of 0 lets every item
        /// through.
        /// </summary>
        public readonly Sync<int> MinimumTotalUsers;
        [OldName("MinimumTotalFriends")]
        public readonly Sync<int> MinimumTotalContacts;
        /// <summary>
        /// Together with MaxSessionAccessLevel this forms an inclusive range checked against worlds
        /// and sessions; items with a record skip the check.
        /// </summary>
        public readonly Sync<SkyFrost.Base.SessionAccessLevel> MinSessionAccessLevel;
        public readonly Sync<SkyFrost.Base.SessionAccessLevel> MaxSessionAccessLevel;
        /// <summary>
        /// Inclusive uptime range; sessions measure their uptime in seconds since SessionBeginTime.
        /// </summary>
        public readonly Sync<double> MinUptime;
        public readonly Sync<double> MaxUptime;
        /// <summary>
        /// Sessions that list parent session ids are shown only when one of those parents equals
        /// this value, compared ignoring case.
        /// </summary>
        public readonly Sync<string> ParentSessionId;
        /// <summary>
        /// Null disables the visited filter; true or false must match Item.IsVisited.
        /// </summary>
        public readonly Sync<bool?> Visited;
        public readonly SyncList<SortProperty> SortProperties;
        /// <summary>
        /// True from the start of an UpdateList run until its results are published.
        /// </summary>
        public readonly Sync<bool> IsSearching;
        public readonly Sync<bool> HasMoreResults;
        /// <summary>
        /// Count of all items in the dictionary before filtering, whereas FilteredResults counts
        /// the items that passed Filter, before the window is applied.
        /// </summary>
        public readonly Sync<int> TotalResults;
        public readonly Sync<int> FilteredResults;
        /// <summary>
        /// In the userspace world the local client always updates. Elsewhere, with no UpdatingUser
        /// set, only the host updates; with one set, only that user does.
        /// </summary>
        public bool IsLocalUserUpdating
        {
            get
            {
                if (this.World != Userspace.UserspaceWorld)
                {
                    if (UpdatingUser.Target != null || !LocalUser.IsHost)
                    {
                        return UpdatingUser.Target == LocalUser;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Persists across updates so items keep their slot bindings. Keys differing only in case
        /// share one item.
        /// </summary>
        private Dictionary<string, Item> _items = new Dictionary<string, Item>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Keys not yet seen during the current rebuild; whatever remains at the end is deleted.
        /// </summary>
        private HashSet<string> toRemove = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Session snapshot, refreshed only when sessions are dirty and otherwise reused for every
        /// rebuild.
        /// </summary>
        private List<SessionInfo> _foundSessions = new List<SessionInfo>();
        private List<World> _openWorlds = new List<World>();
        /// <summary>
        /// Reused while its parameters stay equal, so EnsureResults extends the same paged results
        /// instead of starting over.
        /// </summary>
        private RecordSearch<Record>? _recordSearch;
        /// <summary>
        /// Null while locally saved worlds are hidden. Once fetched, it is kept until hiding it
        /// sets it back to null.
        /// </summary>
        private List<Record>? _localWorlds;
        /// <summary>
        /// Unbound item slots kept for reuse; SubmitList deactivates them and trims the pool.
        /// </summary>
        private List<LegacyWorldItem> _worldItemPool = new List<LegacyWorldItem>();
        private List<SortInfo> _sortProperties = new List<SortInfo>();
        private List<string?> _optionalTerms = new List<string?>();
        private List<string?> _requiredTerms = new List<string?>();
        private List<string?> _excludedTerms = new List<string?>();
        /// <summary>
        /// All four dirty flags start true, so the first update fetches every source.
        /// </summary>
        private bool _sortDirty = true;
        private bool _localDirty = true;
        private bool _sessionsDirty = true;
        private bool _worldsDirty = true;
        /// <summary>
        /// Set by any change; it skips the remaining sort-delay wait in UpdateList.
        /// </summary>
        private bool _parametersChanged;
        private DateTime _lastUpdate;
        private DateTime _lastHover;
        /// <summary>
        /// Lets OnChanges tear down all slots just once, when this client stops being the updating
        /// one.
        /// </summary>
        private bool _lastWasUpdating;
        /// <summary>
        /// Ensures a single UpdateList runs at a time; _runUpdateAgain records a request that
        /// arrived during a run.
        /// </summary>
        private bool _updateRunning;
        private bool _runUpdateAgain;
        /// <summary>
        /// Refreshes postponed while SkipItems was above 0; they are merged into the first run with
        /// SkipItems at 0.
        /// </summary>
        private bool _delayedLocalDirty;
        private bool _delayedSessionsDirty;
        /// <summary>
        /// Trimmed snapshots of SearchTerm and ByOwner taken in UpdateList; each is null when its
        /// field is blank.
        /// </summary>
        private string? _searchTerm;
        private string? _byOwner;
        private SkyFrost.Base.OwnerType _ownerType;
        /// <summary>
        /// Table of the watched fields. OnChanges reads indexes from 0 upward until the default
        /// entry, so a new field needs the next consecutive case. Fields absent here, such as the
        /// sort delays, set no dirty flag when they are edited.
        /// </summary>
        private InvalidationInfo GetInvalidationInfo(int index)
        {
            switch (index)
            {
                case 0:
                    return new InvalidationInfo(this.ShowOpenedWorlds, InvalidationGroup.OpenedWorlds);
                case 1:
                    return new InvalidationInfo(this.ShowSessions, InvalidationGroup.Sessions);
                case 2:
                    return new InvalidationInfo(this.ShowPublishedWorlds, InvalidationGroup.PublishedWorlds);
                case 3:
                    // Changing the merge mode re-keys items from every source, hence the All
                    // group.
                    return new InvalidationInfo(this.MergeSessionsByWorldId, InvalidationGroup.All);
                case 4:
                    return new InvalidationInfo(this.SearchTerm, InvalidationGroup.PublishedWorlds);
                case 5:
                    return new InvalidationInfo(this.SubmittedTo, InvalidationGroup.PublishedWorlds);
                case 6:
                    return new InvalidationInfo(this.MinDate, InvalidationGroup.PublishedWorlds);
                case 7:
                    return new InvalidationInfo(this.MaxDate, InvalidationGroup.PublishedWorlds);
                case 8:
                    return new InvalidationInfo(this.OnlyFeatured, InvalidationGroup.PublishedWorlds);
                case 9:
                    return new InvalidationInfo(this.OwnWorlds, InvalidationGroup.PublishedWorlds);
                case 10:
                    return new InvalidationInfo(this.ByOwner, InvalidationGroup.PublishedWorlds);
                case 11:
                    return new InvalidationInfo(this.OwnerType, InvalidationGroup.PublishedWorlds);
                case 12:
                    // Only resorts here; the new value becomes the cloud search batch size on the
                    // next UpdateList.
                    return new InvalidationInfo(this.MaxItems, InvalidationGroup.Sort);
                case 13:
                    return new InvalidationInfo(this.SkipItems, InvalidationGroup.Sort);
                case 14:
                    return new InvalidationInfo(this.EmptySessions, InvalidationGroup.Sort);
                case 15:
                    // Decides which sessions UpdateList keeps after fetching, so the session
                    // source must be fetched again.
                    return new InvalidationInfo(this.IncompatibleSessions, InvalidationGroup.Sessions);
                case 16:
                    return new InvalidationInfo(this.OnlyHeadlessHosts, InvalidationGroup.Sort);
                case 17:
                    return new InvalidationInfo(this.MinimumTotalUsers, InvalidationGroup.Sort);
                case 18:
                    return new InvalidationInfo(this.MinimumTotalContacts, InvalidationGroup.Sort);
                case 19:
                    return new InvalidationInfo(this.MinSessionAccessLevel, InvalidationGroup.Sort);
                case 20:
                    return new InvalidationInfo(this.MaxSessionAccessLevel, InvalidationGroup.Sort);
                case 21:
                    return new InvalidationInfo(this.MinUptime, InvalidationGroup.Sort);
                case 22:
                    return new InvalidationInfo(this.MaxUptime, InvalidationGroup.Sort);
                case 23:
                    return new InvalidationInfo(this.Visited, InvalidationGroup.Sort);
                case 24:
                    return new InvalidationInfo(this.ParentSessionId, InvalidationGroup.Sort);
                default:
                    return default(InvalidationInfo);
            }
        }
        /// <summary>
        /// Example: a hover 0.2 s ago selects InteractingSortDelay, while a hover 3 s ago selects
        /// IdleSortDelay.
        /// </summary>
        private float CurrentSortDelay => DateTime.UtcNow - _lastHover > TimeSpan.FromSeconds(0.5) ? IdleSortDelay.Value : InteractingSortDelay.Value;
        /// <summary>
        /// Sets defaults and subscribes to the engine's world and session events, which OnDispose
        /// unsubscribes.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();
            this.ShowOpenedWorlds.Value = true;
            this.ShowSessions.Value = true;
            this.ShowPublishedWorlds.Value = true;
            this.ShowLocallySavedWorlds.Value = false;
            this.MergeSessionsByWorldId.Value = true;
            // Private through Anyone allows the whole access-level range by default.
            this.MinSessionAccessLevel.Value = SkyFrost.Base.SessionAccessLevel.Private;
            this.MaxSessionAccessLevel.Value = SkyFrost.Base.SessionAccessLevel.Anyone;
            this.MaxItems.Value = 50;
            this.Engine.WorldManager.WorldsChanged += WorldManager_WorldsChanged;
            this.Engine.WorldManager.WorldAdded += WorldManager_WorldAdded;
            this.Engine.WorldManager.WorldRemoved += WorldManager_WorldRemoved;
            this.Engine.Cloud.Sessions.SessionsChanged += OnSessionsChanged;
            this.SortProperties.Changed += SortProperties_Changed;
            this.EmptySessions.Value = EmptySessionFilter.OnlyHeadless;
            // Replaced in OnAttach by the universe's primary group when the engine runs in a
            // universe.
            this.SubmittedTo.Value = this.Cloud.Platform.GroupId;
            this.ByOwner.Value = "";
            this.OwnerType.Value = SkyFrost.Base.OwnerType.User;
            this.WorldItemType.Value = typeof(LegacyWorldThumbnailItem);
            // Positive infinity leaves the uptime range with no upper bound.
            this.MaxUptime.Value = double.PositiveInfinity;
            this.IdleSortDelay.Value = 5;
            this.InteractingSortDelay.Value = 20;
        }
        /// <summary>
        /// Sort order also picks the cloud search sort in GenerateSearchParameters, so published
        /// worlds are marked dirty as well.
        /// </summary>
        private void SortProperties_Changed(IChangeable obj)
        {
            this._parametersChanged = true;
            this._sortDirty = true;
            this._worldsDirty = true;
            base.MarkChangeDirty();
        }
        /// <summary>
        /// Adds the default sort priority: search score, then opened world count, user count,
        /// session count and first publish time, all descending.
        /// </summary>
        protected override void OnAttach()
        {
            base.OnAttach();
            this.SortProperties.Add().Set(SortParameter.SearchScore, SortDirection.Descending);
            this.SortProperties.Add().Set(SortParameter.OpenedWorldCount, SortDirection.Descending);
            this.SortProperties.Add().Set(SortParameter.TotalUserCount, SortDirection.Descending);
            this.SortProperties.Add().Set(SortParameter.TotalSessionCount, SortDirection.Descending);
            this.SortProperties.Add().Set(SortParameter.FirstPublishTime, SortDirection.Descending);
            this.SubmittedTo.Value = this.Engine.InUniverse ? this.Engine.Universe.PrimaryGroupId : this.Cloud.Platform.GroupId;
        }
        /// <summary>
        /// The set of open worlds changed, so the open-world source must be fetched again.
        /// </summary>
        private void WorldManager_WorldsChanged()
        {
            this._parametersChanged = true;
            this._localDirty = true;
            base.MarkChangeDirty();
        }
        private void WorldManager_WorldRemoved(World obj)
        {
            this._parametersChanged = true;
            this._sortDirty = true;
            this._worldsDirty = true;
            base.MarkChangeDirty();
        }
        private void WorldManager_WorldAdded(World obj)
        {
            this._parametersChanged = true;
            this._sortDirty = true;
            this._worldsDirty = true;
            base.MarkChangeDirty();
        }
        /// <summary>
        /// Only additions or removals of sessions mark them dirty; updates to existing sessions do
        /// not start a refresh.
        /// </summary>
        private void OnSessionsChanged(bool sessionsAddedOrRemoved)
        {
            if (sessionsAddedOrRemoved)
            {
                this._sessionsDirty = true;
                base.MarkChangeDirty();
            }
        }
        /// <summary>
        /// Public hook for forcing a refilter and resort without fetching any source again.
        /// </summary>
        public void MarkSortDirty()
        {
            this._sortDirty = true;
            base.MarkChangeDirty();
        }
        /// <summary>
        /// Takes a slot from the pool first, then duplicates the template, then attaches
        /// WorldItemType to a new child slot. It returns null when none of these is available. New
        /// slots are non-persistent and get a hover relay.
        /// </summary>
        private LegacyWorldItem? GetFreeWorldItem()
        {
            LegacyWorldItem? item = null;
            if (_worldItemPool.Count > 0)
            {
                item = _worldItemPool.TakeLast();
            }
            else if (this.WorldItemTemplate.Target != null)
            {
                // The duplicate is placed under this component's slot and is activated even if the
                // template itself is inactive.
                Slot clone = this.WorldItemTemplate.Target.Slot.Duplicate(this.Slot);
                clone.ActiveSelf = true;
                clone.PersistentSelf = false;
                SetupHoverRelay(clone);
                item = clone.GetComponent<LegacyWorldItem>();
            }
            else if (this.WorldItemType.Value != null)
            {
                Slot slot = this.Slot.AddSlot("Item");
                slot.PersistentSelf = false;
                SetupHoverRelay(slot);
                // The cast throws when WorldItemType is not a LegacyWorldItem type.
                item = (LegacyWorldItem)slot.AttachComponent(this.WorldItemType.Value);
            }
            if (item != null)
            {
                item.UpdatingUser.Target = this.UpdatingUser.Target;
            }
            return item;
        }
        /// <summary>
        /// Both hover enter and hover stay refresh _lastHover, so pointing at an item keeps
        /// CurrentSortDelay on the interacting value.
        /// </summary>
        private void SetupHoverRelay(Slot root)
        {
            var relay = root.AttachComponent<ButtonHoverRelay>();
            relay.OnHoverEnter.Target = OnItemHover;
            relay.OnHoverStay.Target = OnItemHover;
        }
        /// <summary>
        /// Consumes change flags on the watched fields and turns them into dirty flags. It stops
        /// there unless this client is the updating one; otherwise it starts UpdateList, or queues
        /// a rerun when one is already running.
        /// </summary>
        protected override void OnChanges()
        {
            base.OnChanges();
            int index = 0;
            InvalidationInfo info;
            // Walks the table from index 0; the post-increment moves to the next entry each pass.
            while (!(info = GetInvalidationInfo(index++)).IsNull)
            {
                // Clearing the flag here means each edit marks its dirty group only once.
                if (info.element!.GetWasChangedAndClear())
                {
                    this._parametersChanged = true;
                    switch (info.group)
                    {
                        case InvalidationGroup.OpenedWorlds:
                            this._localDirty = true;
                            break;
                        case InvalidationGroup.Sort:
                            this._sortDirty = true;
                            break;
                        case InvalidationGroup.Sessions:
                            this._sessionsDirty = true;
                            break;
                        case InvalidationGroup.PublishedWorlds:
                            this._worldsDirty = true;
                            break;
                        case InvalidationGroup.All:
                            this._localDirty = true;
                            this._worldsDirty = true;
                            this._sessionsDirty = true;
                            this._sortDirty = true;
                            break;
                    }
                }
            }
            // On the switch away from updating, every bound and pooled slot is destroyed, and
            // bindings are cleared so a later switch back creates fresh slots.
            if (!IsLocalUserUpdating)
            {
                if (this._lastWasUpdating)
                {
                    this._lastWasUpdating = false;
                    foreach (var pair in this._items)
                    {
                        pair.Value.worldItem?.Slot?.Destroy();
                        pair.Value.worldItem = null;
                    }
                    foreach (var item in _worldItemPool)
                    {
                        item?.Slot.Destroy();
                    }
                    this._worldItemPool.Clear();
                }
                return;
            }
            this._lastWasUpdating = true;
            if (this._sortDirty || this._localDirty || this._sessionsDirty || this._worldsDirty)
            {
                // A run is active: a rerun is queued, and the dirty flags stay set for it.
                if (this._updateRunning)
                {
                    this._runUpdateAgain = true;
                    return;
                }
                _updateRunning = true;
                base.StartTask(UpdateList);
            }
        }
        protected override void OnDispose()
        {
            this.Engine.WorldManager.WorldsChanged -= WorldManager_WorldsChanged;
            this.Engine.WorldManager.WorldAdded -= WorldManager_WorldAdded;
            this.Engine.WorldManager.WorldRemoved -= WorldManager_WorldRemoved;
            this.Engine.Cloud.Sessions.SessionsChanged -= OnSessionsChanged;
            this.SortProperties.Changed -= SortProperties_Changed;
            base.OnDispose();
        }
        /// <summary>
        /// Runs twice per UpdateList: first on the current items to apply filter and sort changes
        /// right away, then after a rebuild that added or removed items or when the sort was dirty.
        /// Metadata, filtering, sorting and slicing run in the background; slot binding runs on the
        /// world thread.
        /// </summary>
        private async Task SubmitList()
        {
            await default(ToBackground);
            List<Item> _sortedItems = Pool.BorrowList<Item>();
            foreach (var item in _items)
            {
                await item.Value.UpdateMetadata().ConfigureAwait(false);
                // A null reason means the item passes. Rejected items give their slot back to the
                // pool.
                if (Filter(item.Value) == null)
                {
                    _sortedItems.Add(item.Value);
                }
                else
                {
                    RemoveWorldItem(item.Value);
                }
            }
            // The count of items that passed Filter, taken before the window is cut; it is
            // published as FilteredResults.
            int total = _sortedItems.Count;
            _sortedItems.Sort(CompareItems);

            int lastIndex;
            // A skip at or beyond the result count leaves nothing visible, so every slot is
            // released.
            if (this.SkipItems.Value >= _sortedItems.Count)
            {
                foreach (var entry in _sortedItems)
                    RemoveWorldItem(entry);
                _sortedItems.Clear();
            }
            else
            {
                // Example: SkipItems 10, MaxItems 50 and 75 items give lastIndex 60. Items 0–9 and
                // 60–74 release their slots, 15 entries are removed from the end and 10 from the
                // front, leaving the former items 10–59.
                lastIndex = this.SkipItems.Value + this.MaxItems.Value;
                for (int i = 0; i < this.SkipItems.Value; i++)
                    RemoveWorldItem(_sortedItems[i]);
                for (int i = lastIndex; i < _sortedItems.Count; i++)
                    RemoveWorldItem(_sortedItems[i]);

                int removeAfter = _sortedItems.Count - lastIndex;
                if (removeAfter > 0)
                    _sortedItems.RemoveRange(lastIndex, removeAfter);
                if (this.SkipItems.Value > 0)
                    _sortedItems.RemoveRange(0, this.SkipItems);
            }
            // Slot operations need the world thread. Updating is checked again because the
            // updating user may have changed in the meantime.
            await default(ToWorld);
            if (!IsLocalUserUpdating)
            {
                return;
            }
            this.FilteredResults.Value = total;
            int orderOffset = 0;
            foreach (var result in _sortedItems)
            {
                // Items that are still bound keep their slot; only newly visible items get a slot
                // and a SetTarget call.
                if (result.worldItem == null)
                {
                    result.worldItem = GetFreeWorldItem();
                    // No pool, template or item type is available, so the item stays unbound.
                    if (result.worldItem == null)
                        continue;
                    result.worldItem.Slot.ActiveSelf = true;
                    result.worldItem.SetTarget(result.id, result.record, result.sessions);
                }
                // Gives the slots the sorted order among their siblings.
                result.worldItem.Slot.OrderOffset = orderOffset++;
            }
            // Keeps pooled plus visible slots at most at the cap. Example: 30 pooled and 20
            // visible give 30-(40-20)=10 destroyed. With more than 40 visible, the loop stops once
            // the pool is empty.
            int removeCount = this._worldItemPool.Count - (MAX_WORLD_ITEM_POOL_SIZE - _sortedItems.Count);
            while (this._worldItemPool.Count > 0 && (removeCount--) > 0)
            {
                _worldItemPool.TakeLast().Slot.Destroy();
            }
            // Slots left in the pool are hidden, not destroyed, so they can be reused.
            foreach (var item in _worldItemPool)
            {
                item.Slot.ActiveSelf = false;
            }
            Pool.Return(ref _sortedItems);
        }
        /// <summary>
        /// Moves the item's slot to the pool and unbinds it. The slot stays active until SubmitList
        /// hides the pool.
        /// </summary>
        private void RemoveWorldItem(Item item)
        {
            if (item.worldItem != null)
            {
                _worldItemPool.Add(item.worldItem);
                item.worldItem = null;
            }
        }
        /// <summary>
        /// Waits out the sort delay, then snapshots the parameters and dirty flags, fetches the
        /// dirty sources in the background, rebuilds _items, resubmits and publishes the counts,
        /// and either reruns or clears _updateRunning.
        /// </summary>
        private async Task UpdateList()
        {
            Engine engine = this.Engine;
            // Waits frame by frame while the slot is inactive, or while nothing changed and the
            // delay has not passed. Example: a delay of 5 s with the last update 2 s ago waits
            // about 3 s more.
            while (!this.Slot.IsActive || (!this._parametersChanged && (DateTime.UtcNow - _lastUpdate).TotalSeconds < CurrentSortDelay))
            {
                if (!this.Slot.IsActive)
                {
                    // MinValue makes the elapsed time huge, so the update proceeds as soon as the
                    // slot is active again.
                    this._lastUpdate = DateTime.MinValue;
                }
                await default(NextUpdate);
            }
            this._lastUpdate = DateTime.UtcNow;
            this._parametersChanged = false;
            this.IsSearching.Value = true;
            bool _hasMoreResults = false;
            if (string.IsNullOrWhiteSpace(this.SearchTerm.Value))
            {
                this._searchTerm = null;
            }
            else
            {
                this._searchTerm = this.SearchTerm.Value!.Trim();
            }
            _optionalTerms.Clear();
            _requiredTerms.Clear();
            _excludedTerms.Clear();
            // The term lists are cleared first because Parse adds into them; UpdateMetadata and
            // Filter read them later.
            SearchQueryParser.Parse(_searchTerm, _optionalTerms, _requiredTerms, _excludedTerms);
            if (string.IsNullOrWhiteSpace(this.ByOwner.Value))
            {
                this._byOwner = null;
            }
            else
            {
                this._byOwner = this.ByOwner.Value!.Trim();
            }
            this._ownerType = this.OwnerType.Value;
            // Snapshot the sort keys for CompareItems and GenerateSearchParameters.
            this._sortProperties.Clear();
            foreach (SortProperty property in this.SortProperties)
            {
                this._sortProperties.Add(new SortInfo((SortParameter)property.Parameter, (SortDirection)property.Direction));
            }
            // Flags are copied and then cleared, so changes made during this run set them again
            // for a queued rerun.
            bool updateSort = this._sortDirty;
            bool updateLocal = this._localDirty;
            bool updateSessions = this._sessionsDirty;
            bool updateWorlds = this._worldsDirty;
            // While paging, the session and open-world sets stay as they were; the postponed
            // refreshes are OR-ed into the first run with SkipItems at 0.
            if (this.SkipItems.Value > 0)
            {
                this._delayedLocalDirty |= updateLocal;
                this._delayedSessionsDirty |= updateSessions;
                updateLocal = false;
                updateSessions = false;
            }
            else
            {
                updateLocal |= this._delayedLocalDirty;
                updateSessions |= this._delayedSessionsDirty;
                this._delayedLocalDirty = false;
                this._delayedSessionsDirty = false;
            }
            this._localDirty = false;
            this._sessionsDirty = false;
            this._sortDirty = false;
            this._worldsDirty = false;
            // The first SubmitList applies filter and sort changes to the current items while the
            // fetches below run.
            Task resubmitTask = base.StartTask(SubmitList);
            await default(ToBackground);
            if (updateSessions)
            {
                this._foundSessions.Clear();
                if (this.ShowSessions)
                {
                    engine.Cloud.Sessions.GetSessions(this._foundSessions);
                    // Outside the userspace world, sessions at Contacts access or lower are
                    // dropped.
                    if (this.World != Userspace.UserspaceWorld)
                    {
                        this._foundSessions.RemoveAll(s => s.AccessLevel <= SkyFrost.Base.SessionAccessLevel.Contacts);
                    }
                    if (!this.IncompatibleSessions)
                    {
                        this._foundSessions.RemoveAll(s => !s.IsCompatible());
                    }
                }
            }
            if (updateLocal)
            {
                this._openWorlds.Clear();
                if (this.ShowOpenedWorlds)
                {
                    engine.WorldManager.GetWorlds(this._openWorlds);
                    // Only running worlds are kept: overlay and private overlay worlds are
                    // dropped, and so are disposed ones.
                    this._openWorlds.RemoveAll((w) => w.State != World.WorldState.Running || w.Focus == World.WorldFocus.Overlay || w.Focus == World.WorldFocus.PrivateOverlay || w.IsDisposed);
                    if (this.World != Userspace.UserspaceWorld)
                    {
                        this._openWorlds.RemoveAll((w) => w.HideFromListing || w.AccessLevel <= SkyFrost.Base.SessionAccessLevel.Contacts);
                    }
                }
            }
            if (updateWorlds)
            {
                if (this.ShowPublishedWorlds)
                {
                    // A new search starts only when the parameters differ; otherwise the results
                    // already loaded are kept and extended.
                    SearchParameters newParams = GenerateSearchParameters();
                    if (this._recordSearch == null || !this._recordSearch.EqualsParameters(newParams))
                    {
                        this._recordSearch = new RecordSearch<Record>(newParams, engine.Cloud, keepResultsAfterDispose: true);
                    }
                }
                else
                {
                    _recordSearch = null;
                }
            }
            bool updateLocalWorlds = false;
            // Local worlds are only offered in the userspace world, and they are fetched once
            // until they are turned off.
            if (this.ShowLocallySavedWorlds.Value && this.World == Userspace.UserspaceWorld)
            {
                if (_localWorlds == null)
                {
                    // Local records use the owner id "M-" plus the machine id; keys starting with
                    // "M-" are treated below as local records.
                    string machineId = "M-" + engine.LocalDB.MachineID;
                    this._localWorlds = await engine.LocalDB.FetchRecordsAsync(r => r.OwnerId == machineId).ConfigureAwait(false);
                    this._localWorlds.RemoveAll(r => r.RecordType != "world");
                    updateLocalWorlds = true;
                }
            }
            else if (_localWorlds != null)
            {
                updateLocalWorlds = true;
                this._localWorlds = null;
            }
            // Loads at least SkipItems+MaxItems records. Example: a skip of 50 and a window of 50
            // ensure 100. A true result forces a rebuild.
            if (this._recordSearch != null)
            {
                this._recordSearch.BatchSize = this.MaxItems;
                if (await this._recordSearch.EnsureResults(this.SkipItems + this.MaxItems).ConfigureAwait(false))
                {
                    updateSessions = true;
                }
                _hasMoreResults |= this._recordSearch.HasMoreResults;
            }
            // The first SubmitList iterates _items, so it must finish before the rebuild changes
            // the dictionary.
            await resubmitTask.ConfigureAwait(false);
            bool addedOrRemoved = false;
            if (updateSessions || updateLocal || updateWorlds || updateLocalWorlds)
            {
                await default(ToBackground);
                // Every key is marked for removal and every merged list is cleared; each source
                // below unmarks the keys it still produces.
                this.toRemove.Clear();
                foreach (var item in this._items)
                {
                    this.toRemove.Add(item.Key);
                    item.Value.sessions.Clear();
                    item.Value.worlds.Clear();
                }
                if (this._recordSearch != null)
                {
                    addedOrRemoved |= AddRecords(this._recordSearch.Records, this.toRemove, assignRecordIndex: true);
                }
                else
                {
                    // Without a cloud search, cloud records are detached from their items while
                    // local "M-" records stay.
                    foreach (var item in this._items)
                    {
                        if (!item.Key.StartsWith("M-"))
                        {
                            item.Value.record = null;
                        }
                        item.Value.recordIndex = 0;
                    }
                }
                if (this._localWorlds != null)
                {
                    addedOrRemoved |= AddRecords(this._localWorlds, this.toRemove, assignRecordIndex: false);
                }
                else
                {
                    // With local worlds hidden, the "M-" records are detached.
                    foreach (var item in this._items)
                    {
                        if (item.Key.StartsWith("M-"))
                        {
                            item.Value.record = null;
                        }
                    }
                }
                foreach (var session in this._foundSessions)
                {
                    // With merging on and a known world id, all sessions of that world share one
                    // item; otherwise the key is the session's own normalized id.
                    bool mergeById = this.MergeSessionsByWorldId.Value && session.ActualCorrespondingWorldId != null;
                    string id = mergeById ? session.ActualCorrespondingWorldId!.ToString() : session.NormalizedSessionId;
                    this.toRemove.Remove(id);
                    if (!this._items.TryGetValue(id, out Item? item))
                    {
                        item = new Item(this, id);
                        this._items.Add(id, item);
                        addedOrRemoved = true;
                    }
                    if (mergeById) item.sessions.Add(session);
                    else
                    {
                        // An unmerged key belongs to a single session, so the list holds only that
                        // session.
                        item.sessions.Clear();
                        item.sessions.Add(session);
                    }
                }
                foreach (World world in this._openWorlds)
                {
                    // The world id is used when merging, with the lowercased session id as the
                    // fallback; worlds with neither are skipped.
                    string? id = this.MergeSessionsByWorldId.Value ? world.CorrespondingWorldId : null;
                    if (id == null) id = world.SessionId?.ToLowerInvariant();
                    if (id != null)
                    {
                        this.toRemove.Remove(id);
                        if (!this._items.TryGetValue(id, out Item? item))
                        {
                            item = new Item(this, id);
                            this._items.Add(id, item);
                            addedOrRemoved = true;
                        }
                        // The cloud entry for this world's own session is replaced by the
                        // announcer's info, so the session is not counted twice.
                        item.sessions.RemoveAll(s => s.SessionId.Equals(world.SessionId, System.StringComparison.InvariantCultureIgnoreCase));
                        var session = this.Engine.SessionAnnouncer.GetSessionInfo(world);
                        if (session != null)
                            item.sessions.Add(session);
                        item.worlds.Add(world);
                    }
                }
                // Keys left unseen by every source are deleted after giving their slots back to
                // the pool.
                if (this.toRemove.Count > 0)
                {
                    addedOrRemoved = true;
                    foreach (string key in this.toRemove)
                    {
                        var item = _items[key];
                        RemoveWorldItem(item);
                        this._items.Remove(key);
                    }
                }
                this.toRemove.Clear();
            }
            // A second SubmitList runs only when the item set changed or the sort is dirty.
            if (addedOrRemoved || updateSort)
            {
                await SubmitList();
            }
            await default(ToWorld);
            this.IsSearching.Value = false;
            this.HasMoreResults.Value = _hasMoreResults;
            this.TotalResults.Value = this._items.Count;
            // A change that arrived during this run starts a fresh UpdateList, and _updateRunning
            // stays true.
            if (this._runUpdateAgain)
            {
                _runUpdateAgain = false;
                base.StartTask(UpdateList);
            }
            else
            {
                _updateRunning = false;
            }
        }
        /// <summary>
        /// Returns the first failing reason, or null when the item passes. Owner and text checks
        /// run first, then user and contact minimums, privacy, access level, uptime and visited
        /// state, then the session-only rules.
        /// </summary>
        private string? Filter(Item item)
        {
            if (this._byOwner != null && !HasOwner(item, this._byOwner))
            {
                return "NotByOwner";
            }
            foreach (string? requiredTerm in this._requiredTerms)
            {
                if (!ContainsTerm(item, requiredTerm))
                {
                    return "MissingRequiredTerm";
                }
            }
            foreach (string? excludedTerm in this._excludedTerms)
            {
                if (ContainsTerm(item, excludedTerm))
                {
                    return "ContainingExcludedTerm";
                }
            }
            // With optional terms present, at least one of them must match.
            if (this._optionalTerms.Count > 0)
            {
                bool anyMatch = false;
                foreach (string? optionalTerm in this._optionalTerms)
                {
                    if (ContainsTerm(item, optionalTerm))
                    {
                        anyMatch = true;
                        break;
                    }
                }
                if (!anyMatch)
                {
                    return "MissingAllOptionalTerms";
                }
            }
            if (item.totalUsers < this.MinimumTotalUsers.Value)
            {
                return "UnderMinimumTotalUsers";
            }
            if (item.totalContacts < this.MinimumTotalContacts.Value)
            {
                return "UnderMinimumTotalContacts";
            }
            // Outside the userspace world, items whose record is not public are hidden.
            if (this.World != Userspace.UserspaceWorld && item.record != null && !item.record.IsPublic)
            {
                return "PrivateRecordInPublic";
            }
            if (!this.MatchesSessionAccessLevel(item))
            {
                return "SessionAccessLevelMismatch";
            }
            if (!this.MatchesUptime(item))
            {
                return "SessionUptimeMismatch";
            }
            if (this.Visited.Value.HasValue && this.Visited.Value.Value != item.IsVisited)
            {
                return "VisitedStateMismatch";
            }
            // The headless and empty-session rules apply only to items made purely of sessions.
            if (item.record == null && item.worlds.Count == 0)
            {
                bool anyHeadless = item.sessions.Any(s => s.HeadlessHost);
                if (this.OnlyHeadlessHosts.Value && !anyHeadless)
                {
                    return "NotHeadless";
                }
                if (item.totalUsers == 0)
                {
                    switch (this.EmptySessions.Value)
                    {
                        case EmptySessionFilter.HideAll:
                            return "HidingAllEmptySessions";
                        case EmptySessionFilter.OnlyHeadless:
                            if (!anyHeadless)
                            {
                                return "HidingNonHeadlessEmptySessions";
                            }
                            break;
                    }
                }
            }
            // For session-only items, the item fails only when every session lists parent ids and
            // none of them equals ParentSessionId; a single session without parents lets it pass.
            if (item.sessions.Count > 0 && item.worlds.Count == 0)
            {
                bool parentsOk = true;
                foreach (var session in item.sessions)
                {
                    if (session.ParentSessionIds == null || session.ParentSessionIds.Count == 0)
                    {
                        parentsOk = true;
                        break;
                    }
                    if (session.ParentSessionIds.Any(s => s.Equals(ParentSessionId.Value, System.StringComparison.InvariantCultureIgnoreCase)))
                    {
                        parentsOk = true;
                        break;
                    }
                    parentsOk = false;
                }
                if (!parentsOk)
                {
                    return "IsNestedSession";
                }
            }
            return null;
        }
        /// <summary>
        /// Items with a record always pass. Otherwise any world time or session uptime inside the
        /// inclusive Min/Max range passes the item.
        /// </summary>
        private bool MatchesUptime(Item item)
        {
            if (item.record != null)
            {
                return true;
            }
            foreach (World world in item.worlds)
            {
                if (world.Time.WorldTime >= this.MinUptime.Value && world.Time.WorldTime <= this.MaxUptime.Value)
                {
                    return true;
                }
            }
            foreach (SessionInfo session in item.sessions)
            {
                double uptime = (DateTime.UtcNow - session.SessionBeginTime).TotalSeconds;
                if (uptime >= this.MinUptime.Value && uptime <= this.MaxUptime.Value)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Items with a record always pass. Otherwise any world or session whose access level lies
        /// in the inclusive range passes the item.
        /// </summary>
        private bool MatchesSessionAccessLevel(Item item)
        {
            if (item.record != null)
            {
                return true;
            }
            foreach (World world in item.worlds)
            {
                if (world.AccessLevel >= this.MinSessionAccessLevel.Value && world.AccessLevel <= this.MaxSessionAccessLevel)
                {
                    return true;
                }
            }
            foreach (SessionInfo session in item.sessions)
            {
                if (session.AccessLevel >= this.MinSessionAccessLevel.Value && session.AccessLevel <= this.MaxSessionAccessLevel)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Matches an exact owner id or host id, or a case-insensitive substring of the owner name
        /// or host username.
        /// </summary>
        private static bool HasOwner(Item item, string owner)
        {
            if (item.record != null)
            {
                if (item.record.OwnerId == owner)
                {
                    return true;
                }
                if (ContainsTerm(item.record.OwnerName, owner))
                {
                    return true;
                }
            }
            if (item.sessions.Any(delegate (SessionInfo s)
            {
                if (!(s.HostUserId == owner))
                {
                    return ContainsTerm(s.HostUsername, owner);
                }
                return true;
            }))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks the main name, the record's name, description, owner name and tags, and each
        /// session's name, description, host name and tags. Text fields match by substring and tags
        /// by whole value, all ignoring case.
        /// </summary>
        private static bool ContainsTerm(Item item, string term)
        {
            if (ContainsTerm(item.mainName, term))
            {
                return true;
            }
            if (item.record != null)
            {
                if (ContainsTerm(item.record.Name, term) || ContainsTerm(item.record.Description, term) || ContainsTerm(item.record.OwnerName, term))
                {
                    return true;
                }
                if (HasTag(item.record.Tags, term))
                {
                    return true;
                }
            }
            foreach (SessionInfo session in item.sessions)
            {
                if (ContainsTerm(session.Name, term))
                {
                    return true;
                }
                if (ContainsTerm(session.Description, term))
                {
                    return true;
                }
                if (ContainsTerm(session.HostUsername, term))
                {
                    return true;
                }
                if (HasTag(session.Tags, term))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A tag must equal the term ignoring case; a partial match does not count.
        /// </summary>
        private static bool HasTag(IEnumerable<string>? tags, string term)
        {
            if (tags == null)
            {
                return false;
            }
            foreach (string tag in tags)
            {
                if (string.Equals(tag, term, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A null string never matches; an empty term matches any non-null string.
        /// </summary>
        private static bool ContainsTerm(string? str, string term)
        {
            if (str == null)
            {
                return false;
            }
            return str.IndexOf(term, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }
        /// <summary>
        /// Creates or updates one item per record keyed by CombinedRecordId and unmarks it for
        /// removal. Cloud records get indexes 0, 1, 2… in result order, and local records get 0. It
        /// returns true when any item was new.
        /// </summary>
        private bool AddRecords(List<Record> records, HashSet<string> toRemove, bool assignRecordIndex)
        {
            int recordIndex = 0;
            bool addedOrRemoved = false;
            foreach (Record record in records)
            {
                string id = record.CombinedRecordId!.ToString();
                if (!this._items.TryGetValue(id, out Item? item))
                {
                    item = new Item(this, id);
                    this._items.Add(id, item);
                    addedOrRemoved = true;
                }
                toRemove.Remove(id);
                item.record = record;
                if (assignRecordIndex)
                    item.recordIndex = recordIndex++;
                else
                    item.recordIndex = 0;
                item.sessions.Clear();
            }
            return addedOrRemoved;
        }
        /// <summary>
        /// Returns the first nonzero key comparison in priority order, negated for Descending.
        /// Example: users 5 vs 3 under TotalUserCount Descending gives -1, so the item with 5 sorts
        /// first.
        /// </summary>
        private int CompareItems(Item a, Item b)
        {
            foreach (var info in this._sortProperties)
            {
                int value = 0;
                switch (info.parameter)
                {
                    case SortParameter.SearchScore:
                        value = a.searchScore.CompareTo(b.searchScore);
                        break;
                    case SortParameter.Name:
                        value = string.Compare(a.mainName, b.mainName, ignoreCase: true);
                        break;
                    case SortParameter.Random:
                        if (a.record != null && b.record != null)
                            value = a.record.RandomOrder.CompareTo(b.record.RandomOrder);
                        else value = RandomX.Range(-1, 2);
                        break;
                    case SortParameter.OpenedWorldCount:
                        value = a.worlds.Count.CompareTo(b.worlds.Count);
                        break;
                    case SortParameter.TotalSessionCount:
                        value = a.sessions.Count.CompareTo(b.sessions.Count);
                        break;
                    case SortParameter.TotalUserCount:
                        value = a.totalUsers.CompareTo(b.totalUsers);
                        break;
                    // Server-sorted keys compare the search result index and return it before the
                    // direction step, so these items follow the order of the search results. When
                    // either item lacks a record, the next key decides.
                    case SortParameter.CreationDate:
                    case SortParameter.LastUpdateDate:
                    case SortParameter.FirstPublishTime:
                    case SortParameter.TotalVisits:
                        if (a.record != null && b.record != null)
                        {
                            value = a.recordIndex.CompareTo(b.recordIndex);
                            if (value != 0)
                                return value;
                        }
                        break;
                    case SortParameter.LastVisit:
                        value = a.lastVisit.CompareTo(b.lastVisit);
                        break;
                }
                if (value != 0)
                {
                    if (info.direction == SortDirection.Descending)
                    {
                        value = -value;
                    }
                    return value;
                }
            }
            return 0;
        }
        /// <summary>
        /// The first sort key that has a server equivalent sets the cloud sort, defaulting to
        /// FirstPublishTime descending. The owner, date and term filters are copied into the query.
        /// </summary>
        private SearchParameters GenerateSearchParameters()
        {
            SearchParameters searchParameters = new SearchParameters();
            searchParameters.RecordType = "world";
            searchParameters.SortBy = SearchSortParameter.FirstPublishTime;
            searchParameters.SortDirection = SearchSortDirection.Descending;
            foreach (SortInfo info in this._sortProperties)
            {
                SearchSortParameter? sortParam = GetSearchSortParameter(info.parameter);
                if (sortParam.HasValue)
                {
                    searchParameters.SortBy = sortParam.Value;
                    searchParameters.SortDirection = ((info.direction == SortDirection.Ascending) ? SearchSortDirection.Ascending : SearchSortDirection.Descending);
                    break;
                }
            }
            // For own worlds the query is private and sorts by creation date instead of first
            // publish time; otherwise it uses the group and the featured filter.
            if (this.OwnWorlds.Value)
            {
                searchParameters.Private = true;
                if (searchParameters.SortBy == SearchSortParameter.FirstPublishTime)
                {
                    searchParameters.SortBy = SearchSortParameter.CreationDate;
                }
            }
            else
            {
                searchParameters.SubmittedTo = this.SubmittedTo.Value;
                searchParameters.OnlyFeatured = this.OnlyFeatured;
            }
            searchParameters.ByOwner = this._byOwner;
            searchParameters.OwnerType = this._ownerType;
            searchParameters.MinDate = this.MinDate.Value;
            searchParameters.MaxDate = this.MaxDate.Value;
            // Copies are taken because UpdateList clears the term lists on every run, while
            // _recordSearch keeps these parameters for EqualsParameters.
            searchParameters.OptionalTags = new List<string?>(this._optionalTerms);
            searchParameters.RequiredTags = new List<string?>(this._requiredTerms);
            searchParameters.ExcludedTags = new List<string?>(this._excludedTerms);
            return searchParameters;
        }
        [SyncMethod]
        private void OnItemHover(IButton button, ButtonEventData eventData)
        {
            _lastHover = DateTime.UtcNow;
        }
        /// <summary>
        /// Returns null for keys that exist only locally, such as SearchScore, the counts and
        /// LastVisit.
        /// </summary>
        private static SearchSortParameter? GetSearchSortParameter(SortParameter parameter)
        {
            switch (parameter)
            {
                case SortParameter.Name:
                    return SearchSortParameter.Name;
                case SortParameter.CreationDate:
                    return SearchSortParameter.CreationDate;
                case SortParameter.LastUpdateDate:
                    return SearchSortParameter.LastUpdateDate;
                case SortParameter.FirstPublishTime:
                    return SearchSortParameter.FirstPublishTime;
                case SortParameter.TotalVisits:
                    return SearchSortParameter.TotalVisits;
                case SortParameter.Random:
                    return SearchSortParameter.Random;
                default:
                    return null;
            }
        }
    }
}
