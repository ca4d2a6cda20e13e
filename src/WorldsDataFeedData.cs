/*
 * Groups live sessions, open worlds and published records that share one unique id into merged
 * entries, and reports each add, update or removal with its change kind. Entries are found through
 * a list and three dictionaries, keyed by unique id, session id and world. The unique id depends
 * on the merge flags set by Clear: a corresponding world id first when merging by world id, then,
 * for worlds only, a session id when merging by session id. Otherwise sessions use their own
 * session id and worlds a handle-based id. When an update changes an item's id, the item moves to
 * another entry, and the old entry is dropped once empty.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine
{
    internal class WorldsDataFeedData
    {
        /// <summary>
        /// _data keeps entries in creation order for WorldData. _dataByUniqueId must hold exactly
        /// the same entries; EnsureEntry and RemoveEntry keep the two in step.
        /// </summary>
        private List<MergedWorldData> _data = new List<MergedWorldData>();
        private Dictionary<string, MergedWorldData> _dataByUniqueId = new Dictionary<string, MergedWorldData>();
        /// <summary>
        /// These map each tracked session id and open world to the entry holding it, so an update
        /// can find the old entry even when the item's unique id has changed.
        /// </summary>
        private Dictionary<string, MergedWorldData> _dataBySessionId = new Dictionary<string, MergedWorldData>();
        private Dictionary<World, MergedWorldData> _dataByWorld = new Dictionary<World, MergedWorldData>();

        public bool MergeByWorldId { get; private set; }

        public bool MergedBySessionId { get; private set; }

        public IEnumerable<MergedWorldData> WorldData => _data;

        /// <summary>
        /// Empties all four collections, then sets the merge flags that decide every unique id
        /// computed from here on.
        /// </summary>
        public void Clear(bool mergeByWorldId, bool mergeBySessionId)
        {
            _data.Clear();
            _dataByUniqueId.Clear();
            _dataBySessionId.Clear();
            _dataByWorld.Clear();
            MergeByWorldId = mergeByWorldId;
            MergedBySessionId = mergeBySessionId;
        }

        /// <summary>
        /// The key is the record's combined record id, which GetUniqueId does not produce, so a
        /// record shares an entry only with items whose id is that same string. A second record for
        /// one id throws.
        /// </summary>
        private MergedWorldData RegisterPublished(Record record)
        {
            MergedWorldData mergedWorldData = EnsureEntry(record.CombinedRecordId.ToString(), out var created);
            if (mergedWorldData.record != null)
                throw new InvalidOperationException("Record with this RecordId has already been added!");
            
            mergedWorldData.record = record;
            return mergedWorldData;
        }

        /// <summary>
        /// Adds the session to the entry for its current id, then points its session id at that
        /// entry, overwriting any earlier mapping.
        /// </summary>
        private MergedWorldData RegisterSession(SessionInfo info, out bool createdEntry)
        {
            MergedWorldData entry = EnsureEntry(GetUniqueId(info), out createdEntry);
            entry.AddSession(info);
            _dataBySessionId[info.SessionId] = entry;
            return entry;
        }

        public MergedWorldDataResult AddSession(SessionInfo info)
        {
            bool createdEntry;
            return new MergedWorldDataResult(RegisterSession(info, out createdEntry), createdEntry ? DataFeedItemChange.Added : DataFeedItemChange.Updated);
        }

        public MergedWorldDataResult AddOpenWorld(World world)
        {
            bool createdNewEntry;
            return new MergedWorldDataResult(RegisterOpenWorld(world, out createdNewEntry), createdNewEntry ? DataFeedItemChange.Added : DataFeedItemChange.Updated);
        }

        public IEnumerable<MergedWorldDataResult> UpdateSession(SessionInfo info)
        {
            // An unknown session id is handled as a new session and yields a single Added or
            // Updated result.
            if (!_dataBySessionId.TryGetValue(info.SessionId, out var data))
                return new SingleItemEnumerable<MergedWorldDataResult>(AddSession(info));
            
            string uniqueId = GetUniqueId(info);

            // If the id is unchanged, the entry updates the session in place. Otherwise the
            // session is registered in its new entry before it is removed from the old one, so the
            // new entry is reported first.
            return UpdateEntry(data, uniqueId,
                d => d.UpdateSession(info), 
                (MergedWorldData oldEntry, out bool createdNew) => {
                    MergedWorldData result = RegisterSession(info, out createdNew);
                    oldEntry.RemoveSession(info);
                    return result;
                });
        }

        public IEnumerable<MergedWorldDataResult> UpdateWorld(World world)
        {
            if (!_dataByWorld.TryGetValue(world, out var data))
                return new SingleItemEnumerable<MergedWorldDataResult>(AddOpenWorld(world));
            
            string uniqueId = GetUniqueId(world);
            // An entry has no per-world update, so an unchanged id only reports Updated. A changed
            // id moves the world just as a session is moved.
            return UpdateEntry(data, uniqueId,
                d => { },
                (MergedWorldData oldEntry, out bool createdNew) => {
                    MergedWorldData result = RegisterOpenWorld(world, out createdNew);
                    oldEntry.RemoveWorld(world);
                    return result;
                });
        }

        public MergedWorldDataResult RemoveSession(SessionInfo session)
        {
            // An unknown session id reports Unchanged with a null entry.
            if (!_dataBySessionId.TryGetValue(session.SessionId, out MergedWorldData data))
                return new MergedWorldDataResult(null, DataFeedItemChange.Unchanged);

            _dataBySessionId.Remove(session.SessionId);
            data.RemoveSession(session);
            if (data.IsEmpty)
                RemoveEntry(data);

            return new MergedWorldDataResult(data, data.IsEmpty ? DataFeedItemChange.Removed : DataFeedItemChange.Updated);
        }

        public MergedWorldDataResult RemoveOpenWorld(World world, bool removeSessions)
        {
            if (!_dataByWorld.TryGetValue(world, out MergedWorldData data))
                return new MergedWorldDataResult(null, DataFeedItemChange.Unchanged);

            _dataByWorld.Remove(world);
            data.RemoveWorld(world);
            // Drops every session in the entry, not only those of this world; their
            // _dataBySessionId mappings are dropped with them.
            if (removeSessions)
            {
                // A session id mapped to another entry is left in place, so a session that has
                // moved elsewhere keeps its mapping.
                foreach (SessionInfo s in data.sessions)
                    if (_dataBySessionId.TryGetValue(s.SessionId, out MergedWorldData mapped) && mapped == data)
                        _dataBySessionId.Remove(s.SessionId);
                data.sessions.Clear();
            }
            if (data.IsEmpty)
                RemoveEntry(data);

            return new MergedWorldDataResult(data, data.IsEmpty ? DataFeedItemChange.Removed : DataFeedItemChange.Updated);
        }

        /// <summary>
        /// This is an iterator: neither updateExisting nor split runs until the caller enumerates
        /// the results. Enumerating it again would repeat the work.
        /// </summary>
        private IEnumerable<MergedWorldDataResult> UpdateEntry(MergedWorldData data, string newUniqueId, Action<MergedWorldData> updateExisting, MergedWorldDataSplitter split)
        {
            if (newUniqueId == data.UniqueId)
            {
                updateExisting(data);
                yield return new MergedWorldDataResult(data, DataFeedItemChange.Updated);
            }
            else
            {
                MergedWorldData updated = split(data, out bool createdNew);
                yield return new MergedWorldDataResult(updated, createdNew ? DataFeedItemChange.Added : DataFeedItemChange.Updated);

                // The old entry is checked only after split has moved the item out. An empty entry
                // is unindexed and reported Removed, any other is reported Updated.
                if (data.IsEmpty)
                {
                    RemoveEntry(data);
                    yield return new MergedWorldDataResult(data, DataFeedItemChange.Removed);
                }
                else
                    yield return new MergedWorldDataResult(data, DataFeedItemChange.Updated);
            }
        }

        /// <summary>
        /// Only the list and the unique-id index are changed here. Callers remove the session and
        /// world mappings themselves.
        /// </summary>
        private void RemoveEntry(MergedWorldData data)
        {
            _data.Remove(data);
            _dataByUniqueId.Remove(data.UniqueId);
        }

        private MergedWorldData RegisterOpenWorld(World world, out bool createdNewEntry)
        {
            MergedWorldData entry = EnsureEntry(GetUniqueId(world), out createdNewEntry);
            entry.AddWorld(world);
            _dataByWorld[world] = entry;
            return entry;
        }

        /// <summary>
        /// Sessions fall back to their own session id. MergedBySessionId is not consulted, and
        /// there is no handle fallback.
        /// </summary>
        private string GetUniqueId(SessionInfo session)
        {
            if (MergeByWorldId)
            {
                string correspondingWorldId = session.ActualCorrespondingWorldId?.ToString();
                if (!string.IsNullOrEmpty(correspondingWorldId))
                    return correspondingWorldId;
            }
            
            return session.SessionId;
        }

        private string GetUniqueId(World world)
        {
            if (MergeByWorldId)
            {
                string correspondingWorldId = world.CorrespondingWorldId;
                if (!string.IsNullOrEmpty(correspondingWorldId))
                    return correspondingWorldId;
            }
            if (MergedBySessionId)
            {
                string sessionId = world.SessionId;
                if (!string.IsNullOrEmpty(sessionId))
                    return sessionId;
            }
            // For example, local handle 255 gives "World-FF".
            return $"World-{world.LocalWorldHandle:X}";
        }

        /// <summary>
        /// Returns the entry for the id, or creates and indexes a new empty one; created tells
        /// which happened.
        /// </summary>
        private MergedWorldData EnsureEntry(string uniqueId, out bool created)
        {
            if (_dataByUniqueId.TryGetValue(uniqueId, out MergedWorldData data))
            {
                created = false;
                return data;
            }
            data = new MergedWorldData(uniqueId);
            _data.Add(data);
            _dataByUniqueId.Add(uniqueId, data);
            created = true;
            return data;
        }
    }
}
