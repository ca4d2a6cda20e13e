/*
 * Stores per-user restriction records (block type, full ban, per-world bans) and keeps three
 * in-memory indexes (by user ID, by machine ID, and by extra ID key/value) in step with each
 * record's fields, so a fingerprint can be matched without scanning the list. Each Entry's change
 * handlers remove what it last indexed and add its current values. Machine and extra ID rebuilds
 * are deferred through RunSynchronously and coalesced by a flag, while user ID updates apply at
 * once. Public mutators go through GetEntryForUpdate, which finds or creates an entry and merges
 * the fingerprint into it. Block type changes and activation notify BanManager.
 */
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine;

[Category("Hidden")]
public class UserRestrictionsSettings : SettingComponent<UserRestrictionsSettings>
{
    /// <summary>
    /// These entries hold bans for a user.
    /// They can also be for a blocking event, but the way we handle it, it must
    /// only ever have one blocking event per user, but it can have multiple bans
    /// </summary>
    public readonly SyncList<Entry> Entries;

    /// <summary>
    /// One restriction record. The _last* fields remember exactly what this entry put into the
    /// indexes, so stale slots can be removed even after the synced fields have already changed.
    /// </summary>
    public class Entry : SyncObject
    {
        public readonly Sync<BlockType> BlockType;
        public readonly Sync<bool> IsFullyBanned;
        public readonly Sync<string> Username;
        public readonly Sync<string> UserId;
        public readonly SyncFieldList<string> MachineIDs;
        public readonly SyncFieldDictionary<string, string> ExtraIds;
        public readonly SyncFieldList<string> BannedWorldList;
        /// <summary>
        /// Two levels up because the entry's parent is the Entries list, whose parent is the
        /// settings component.
        /// </summary>
        private UserRestrictionsSettings Settings => (UserRestrictionsSettings)Parent.Parent;

        private string? _lastUserId;
        private List<string>? _lastMachineIds;
        private List<KeyValuePair<string, string>>? _lastExtraIds;

        /// <summary>
        /// Set while a deferred rebuild is pending, so a burst of change events produces a single
        /// rebuild.
        /// </summary>
        private bool _machineIdsRecalcScheduled;
        private bool _extraIdsRecalcScheduled;

        /// <summary>
        /// Any single identifier is enough. An empty stored UserId never matches on user ID, so a
        /// record keyed only by machine ID is not matched by every user with a blank ID. Extra IDs
        /// need both the key and its value to match.
        /// </summary>
        public bool Matches(User user)
        {
            if (!String.IsNullOrEmpty(UserId.Value) && UserId.Value == user.UserID)
                return true;

            foreach (var machineId in MachineIDs)
            {
                if (machineId == user.MachineID)
                    return true;
            }

            foreach (var id in ExtraIds)
            {
                if (user.ExtraUserIds.TryGetValue(id.Key, out var found) && found == id.Value)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Merges rather than replaces: the username is overwritten, the user ID can only be set
        /// once, machine IDs accumulate without duplicates, and extra IDs overwrite by key.
        /// </summary>
        public void UpdateFromFingerprint(UserFingerprint fingerprint)
        {
            if (fingerprint.HasUsername)
                Username.Value = fingerprint.Username;

            if (fingerprint.HasUserId)
            {
                if (string.IsNullOrEmpty(UserId.Value))
                {
                    UserId.Value = fingerprint.UserId;
                }
                else if (fingerprint.UserId != UserId.Value)
                {
                    // GetEntryForUpdate avoids this by creating a new entry whenever the found
                    // entry has a different user ID.
                    throw new InvalidOperationException("Cannot change already assigned UserID on a BlockEntry");
                }
            }

            if (fingerprint.HasMachineId)
                MachineIDs.AddUnique(fingerprint.MachineId);

            if (fingerprint.HasExtraIds)
            {
                foreach (var it in fingerprint.ExtraIds)
                    ExtraIds[it.Key] = it.Value;
            }
        }

        public void AddWorlds(IEnumerable<string> worldIds)
        {
            foreach (var worldId in worldIds)
                BanFromWorld(worldId);
        }

        public void BanFromWorld(string worldId)
        {
            BannedWorldList.AddUnique(worldId);
        }

        public void RemoveBanFromWorld(string worldId)
        {
            BannedWorldList.Remove(worldId);
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            // Assigned before the handler is subscribed, so this reset does not trigger a
            // BanManager notification.
            this.BlockType.Value = global::FenrefenEngine.BlockType.None;
            this.BlockType.OnValueChange += OnBlockChanged;
            UserId.OnValueChange += UserIdChanged;
            MachineIDs.Changed += MachineIDsChanged;
            ExtraIds.Changed += ExtraIdsChanged;
        }

        private void OnBlockChanged(SyncField<BlockType> syncField)
        {
            // Notifications are dropped while inactive; OnActivated reprocesses every entry to
            // catch up.
            if (!Settings.IsSettingActive)
                return;

            Settings.RunSynchronously(() =>
            {
                BanManager.RunBlockingChanged(this);
            });
        }

        private void ExtraIdsChanged(IChangeable obj)
        {
            if (_extraIdsRecalcScheduled)
                return;

            if (_lastExtraIds?.Count == 0 && ExtraIds.Count == 0)
                return;

            _extraIdsRecalcScheduled = true;
            Settings.RunSynchronously(() =>
            {
                // Cleared first, so any change made after this point schedules another pass
                // instead of being lost.
                _extraIdsRecalcScheduled = false;
                // Clear old quick access
                lock (Settings._quickAccessLock)
                {
                    if (_lastExtraIds is not null)
                    {
                        foreach (var it in _lastExtraIds)
                        {
                            // Only the value slot is removed; the per-key container stays in
                            // _byExtraId even when it becomes empty.
                            if (Settings._byExtraId.TryGetValue(it.Key, out var indexList))
                                indexList.Remove(it.Value, this);
                        }
                    }

                    if (ExtraIds.Count == 0)
                    {
                        _lastExtraIds = null;
                        return;
                    }

                    // Copied into a separate list so the next rebuild removes the pairs indexed
                    // now, not whatever the synced dictionary holds by then.
                    _lastExtraIds =
                        ExtraIds.Select(p => new KeyValuePair<string, string>(p.Key, p.Value))
                        .ToList();

                    foreach (var it in _lastExtraIds)
                    {
                        if (!Settings._byExtraId.TryGetValue(it.Key, out var indexList))
                        {
                            indexList = new DictionaryList<string, Entry>();
                            Settings._byExtraId.Add(it.Key, indexList);
                        }

                        indexList.Add(it.Value, this);
                    }
                }
            });
        }

        /// <summary>
        /// Same snapshot-and-rebuild pattern as the extra IDs. This rebuild takes the lock, like
        /// the other index updates.
        /// </summary>
        private void MachineIDsChanged(IChangeable obj)
        {
            if (_machineIdsRecalcScheduled)
                return;

            _machineIdsRecalcScheduled = true;
            Settings.RunSynchronously(() =>
            {
                _machineIdsRecalcScheduled = false;
                lock (Settings._quickAccessLock)
                {
                    // Clear old ones
                    if (_lastMachineIds is not null)
                    {
                        foreach (var it in _lastMachineIds)
                            Settings._byMachineId.Remove(it, this);
                    }

                    if (MachineIDs.Count == 0)
                    {
                        _lastMachineIds = null;
                        return;
                    }

                    // Snapshot for the same reason: the next rebuild must unindex these exact IDs.
                    _lastMachineIds = MachineIDs.ToList();

                    // Add new ones
                    foreach (var it in _lastMachineIds)
                        Settings._byMachineId.Add(it, this);
                }
            });
        }

        private void UserIdChanged(SyncField<string> syncField)
        {
            // Unlike the list fields, this update is applied immediately under the lock rather
            // than deferred.
            if (_lastUserId == syncField.Value)
                return;

            lock (Settings._quickAccessLock)
            {
                // Clear old
                if (!String.IsNullOrEmpty(_lastUserId))
                    Settings._byUserId.Remove(_lastUserId);

                _lastUserId = syncField.Value;

                // Add new
                if (!String.IsNullOrEmpty(_lastUserId))
                    Settings._byUserId.Add(_lastUserId, this);
            }
        }
    }

    protected override bool InheritFromLocal => false;

    #region Quick access lists

    /// <summary>
    /// Guards all three indexes. Lookups and rebuilds both take it, so readers never see a
    /// half-rebuilt index.
    /// </summary>
    private object _quickAccessLock = new();
    private Dictionary<string, Entry> _byUserId = new();
    private DictionaryList<string, Entry> _byMachineId = new();
    private Dictionary<string, DictionaryList<string, Entry>> _byExtraId = new();

    #endregion

    /// <summary>
    /// A direct user ID hit wins immediately. Otherwise every entry reachable through extra IDs or
    /// the machine ID is compared by GetBestEntry. An entry reached twice is harmless, since ties
    /// keep the current choice.
    /// </summary>
    public Entry? FindMatchingEntry(UserFingerprint fingerprint)
    {
        Entry? match = null;
        lock (_quickAccessLock)
        {
            if (fingerprint.HasUserId && _byUserId.TryGetValue(fingerprint.UserId, out var byValue))
                return byValue;

            foreach (var entry in EnumerateAlternateEntries(fingerprint))
                match = GetBestEntry(match, entry, fingerprint.HasUserId);
        }

        return match;
    }

    public bool HasMatch(UserFingerprint fingerprint, Predicate<Entry> check)
    {
        lock (_quickAccessLock)
        {
            // The check is applied to the user ID hit first, but a false result still falls
            // through to the alternate entries.
            if (fingerprint.HasUserId && _byUserId.TryGetValue(fingerprint.UserId, out var byValue) && check(byValue))
                return true;

            foreach (var entry in EnumerateAlternateEntries(fingerprint))
            {
                if (check(entry))
                    return true;
            }

            return false;
        }
    }

    /// <summary>
    /// A lazy iterator. Both callers enumerate it inside the lock, so the index reads happen while
    /// it is held. Extra ID matches are yielded before machine ID matches.
    /// </summary>
    private IEnumerable<Entry> EnumerateAlternateEntries(UserFingerprint fingerprint)
    {
        if (fingerprint.HasExtraIds)
        {
            foreach (var entry in fingerprint.ExtraIds)
            {
                if (_byExtraId.TryGetValue(entry.Key, out var byKey))
                {
                    var all = byKey.TryGetList(entry.Value);
                    if (all is not null)
                    {
                        foreach (var itt in all)
                            yield return itt;
                    }
                }
            }
        }

        if (!String.IsNullOrEmpty(fingerprint.MachineId))
        {
            var all = _byMachineId.TryGetList(fingerprint.MachineId);
            if (all is not null)
            {
                foreach (var it in all)
                    yield return it;
            }
        }
    }

    /// <summary>
    /// With preferWithoutUserID (the fingerprint has a user ID that had no index hit), an entry
    /// without a user ID beats one that has one, and a candidate with a user ID never replaces the
    /// current entry. Otherwise the entry with more machine plus extra IDs wins, and ties keep
    /// current. For example, if current has UserId "a" and candidate has none, the candidate is
    /// returned.
    /// </summary>
    private static Entry? GetBestEntry(Entry? current, Entry candidate, bool preferWithoutUserID)
    {
        if (current is null)
            return candidate;

        if (preferWithoutUserID)
        {
            if (String.IsNullOrEmpty(candidate.UserId.Value) && !String.IsNullOrEmpty(current.UserId.Value))
                return candidate;
            if (!string.IsNullOrEmpty(candidate.UserId.Value))
                return current;
        }

        var currentIds = current.MachineIDs.Count + current.ExtraIds.Count;
        var candidateIds = candidate.MachineIDs.Count + candidate.ExtraIds.Count;

        // Return the one that has more ids
        return candidateIds > currentIds ? candidate : current;
    }

    public Entry GetEntryForUpdate(UserFingerprint fingerprint)
    {
        var entry = FindMatchingEntry(fingerprint);
        // Creates a fresh entry when nothing matches, or when the match belongs to another user
        // ID. This keeps UpdateFromFingerprint from throwing on a conflicting ID.
        if (entry is null || (fingerprint.HasUserId && !string.IsNullOrEmpty(entry.UserId.Value) && fingerprint.UserId != entry.UserId.Value))
            entry = Entries.Add();

        entry.UpdateFromFingerprint(fingerprint);
        return entry;
    }

    public Entry SetBlock(UserFingerprint fingerprint, BlockType blockType)
    {
        var entry = GetEntryForUpdate(fingerprint);
        entry.BlockType.Value = blockType;
        return entry;
    }

    public Entry ActivateBan(UserFingerprint fingerprint)
    {
        var entry = GetEntryForUpdate(fingerprint);
        entry.IsFullyBanned.Value = true;
        return entry;
    }

    public Entry RemoveBan(UserFingerprint fingerprint)
    {
        var entry = GetEntryForUpdate(fingerprint);
        entry.IsFullyBanned.Value = false;
        return entry;
    }

    public Entry BanFromWorld(UserFingerprint fingerprint, string worldId)
    {
        var entry = GetEntryForUpdate(fingerprint);
        entry.BanFromWorld(worldId);
        return entry;
    }

    public Entry RemoveBanFromWorld(UserFingerprint fingerprint, string worldId)
    {
        var entry = GetEntryForUpdate(fingerprint);
        entry.RemoveBanFromWorld(worldId);
        return entry;
    }

    protected override void OnActivated()
    {
        base.OnActivated();
        // Replays blocking for every entry to cover changes that OnBlockChanged skipped while the
        // setting was inactive.
        BanManager.RunAllBlockingChanged();
    }
}
