/*
 * Groups a catalog record, live sessions and loaded worlds that describe the same world under one
 * id, so they can be searched, filtered and shown as a single entry. Sessions and worlds are added
 * and removed through methods that throw when the target isn't present. User and contact totals
 * are only refreshed by calling ComputeAggregateData. Display values such as name, thumbnail and
 * id fall back from the preferred world, to the preferred session, to the record.
 */
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine;

public class MergedWorldData
{
	/// <summary>
	/// Set once at construction, either to the record's combined id or to the id the caller
	/// supplies.
	/// </summary>
	public readonly string UniqueId;

	public Record? record;

	public SlimList<SessionInfo> sessions;

	public SlimList<World> worlds;

	public bool IsEmpty
	{
		get
		{
			// True only when there is no record, no session and no world.
			if (!HasRecord && !HasAnySessions)
			{
				return !HasAnyWorlds;
			}
			return false;
		}
	}

	/// <summary>
	/// Both totals keep the values from the last ComputeAggregateData call and stay zero until it
	/// runs.
	/// </summary>
	public int TotalAggregateActiveUsers { get; private set; }

	public int TotalAggregateContacts { get; private set; }

	public bool Submitted { get; private set; }

	/// <summary>
	/// For world info that's not associated with any record yet (ex. local worlds)
	/// </summary>
	public MergedWorldData(string uniqueId)
	{
		UniqueId = uniqueId;
	}

	/// <summary>
	/// For world info that's associated with a record
	/// </summary>
	public MergedWorldData(Record record)
	{
		this.record = record;
		UniqueId = record.CombinedRecordId.ToString();
	}

	/// <summary>
	/// MarkSubmitted and ClearSubmitted must alternate, because calling either one twice in a row
	/// throws.
	/// </summary>
	public void MarkSubmitted()
	{
		if (Submitted)
		{
			throw new InvalidOperationException("This item is already marked as submitted");
		}
		Submitted = true;
	}

	public void ClearSubmitted()
	{
		if (!Submitted)
		{
			throw new InvalidOperationException("This item isn't marked as submitted");
		}
		Submitted = false;
	}

	public void AddSession(SessionInfo session)
	{
		sessions.Add(session);
	}

	public void UpdateSession(SessionInfo session)
	{
		// Matches on SessionId and replaces the first entry with that id, so the new info fully
		// overwrites the old entry.
		int sessionIndex = SessionInfoIndex(session);
		if (sessionIndex < 0)
		{
			throw new InvalidOperationException("This data doesn't contain session with the same session id");
		}
		sessions[sessionIndex] = session;
	}

	public void RemoveSession(SessionInfo session)
	{
		RemoveSession(session.SessionId);
	}

	public void RemoveSession(string sessionId)
	{
		int sessionIndex = SessionInfoIndex(sessionId);
		if (sessionIndex < 0)
		{
			throw new InvalidOperationException("This data doesn't contain session with the same session id");
		}
		sessions.RemoveAt(sessionIndex);
	}

	public int SessionInfoIndex(SessionInfo session)
	{
		return SessionInfoIndex(session.SessionId);
	}

	public int SessionInfoIndex(string sessionId)
	{
		// FindIndex gives -1 when nothing matches, which is why callers test for a negative index.
		return sessions.FindIndex((SessionInfo s) => s.SessionId == sessionId);
	}

	public void AddWorld(World world)
	{
		worlds.Add(world);
	}

	public void RemoveWorld(World world)
	{
		// Remove uses the list's equality check and throws when the world isn't held.
		if (!worlds.Remove(world))
		{
			throw new InvalidOperationException("This data doesn't contain given world");
		}
	}

	public void ComputeAggregateData(Engine engine)
	{
		TotalAggregateActiveUsers = sessions.Sum((SessionInfo s) => s.TotalActiveUsers);
		// Each session's present-contact count is added separately, so the counts are not
		// deduplicated across sessions.
		TotalAggregateContacts = sessions.Sum((SessionInfo s) => engine.Cloud.Contacts.CountPresentContacts(s));
	}

	/// <summary>
	/// True as soon as any session passes the filter; with no sessions the result is false.
	/// </summary>
	public bool MatchesSessionFilter(Predicate<SessionInfo> filter)
	{
		foreach (SessionInfo session in sessions)
		{
			if (filter(session))
			{
				return true;
			}
		}
		return false;
	}

	public bool MatchesWorldFilter(Predicate<World> filter)
	{
		foreach (World world in worlds)
		{
			if (filter(world))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Any matching excluded term rejects the item, and any missing required term rejects it. If
	/// all required terms are present, the optional terms are ignored. With no terms at all, every
	/// item matches. Example: required ["a"] and optional ["b"] match text containing only "a".
	/// </summary>
	public bool MatchesSearchParameters(List<string> optionalTerms, List<string> requiredTerms, List<string> excludedTerms)
	{
		foreach (string excludedTerm in excludedTerms)
		{
			if (MatchesTerm(excludedTerm))
			{
				return false;
			}
		}
		foreach (string requiredTerm in requiredTerms)
		{
			if (!MatchesTerm(requiredTerm))
			{
				return false;
			}
		}
		if (requiredTerms.Count > 0)
		{
			return true;
		}
		if (optionalTerms.Count == 0)
		{
			return true;
		}
		foreach (string optionalTerm in optionalTerms)
		{
			if (MatchesTerm(optionalTerm))
			{
				return true;
			}
		}
		return false;
	}

	public bool MatchesTerm(string term)
	{
		// Checks the record, then each session, then each world, looking at name, description and
		// tags, and stops at the first hit.
		if (record != null)
		{
			if (ContainsTerm(record.Name, term))
			{
				return true;
			}
			if (ContainsTerm(record.Description, term))
			{
				return true;
			}
			if (record.Tags != null && record.Tags.Any((string t) => ContainsTerm(t, term)))
			{
				return true;
			}
		}
		foreach (SessionInfo session in sessions)
		{
			if (ContainsTerm(session.Name, term))
			{
				return true;
			}
			if (ContainsTerm(session.Description, term))
			{
				return true;
			}
			if (session.Tags != null && session.Tags.Any((string t) => ContainsTerm(t, term)))
			{
				return true;
			}
		}
		foreach (World world in worlds)
		{
			if (ContainsTerm(world.Name, term))
			{
				return true;
			}
			if (ContainsTerm(world.Description, term))
			{
				return true;
			}
			if (world.Tags.Any((string t) => ContainsTerm(t, term)))
			{
				return true;
			}
		}
		return false;
	}

	private static bool ContainsTerm(string str, string term)
	{
		if (string.IsNullOrEmpty(str))
		{
			return false;
		}
		// Case-insensitive ordinal substring test. An empty term matches any non-empty string,
		// because IndexOf returns 0 for it.
		return str.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0;
	}

	public bool IsMerged
	{
		get
		{
			// Counts every source. Example: a record plus one session gives 2, so the data is
			// merged, while a single world alone gives 1, so it is not.
			int entryCount = sessions.Count + worlds.Count;
			if (HasRecord)
			{
				entryCount++;
			}
			return entryCount > 1;
		}
	}

	public bool HasRecord => record != null;

	public bool HasAnySessions => sessions.Count > 0;

	public bool HasAnyWorlds => worlds.Count > 0;

	/// <summary>
	/// A focused world wins; otherwise the first running, undisposed background world is used;
	/// otherwise null.
	/// </summary>
	public World? PreferredWorld => worlds.FirstOrDefault((World w) => w.Focus == World.WorldFocus.Focused) ?? worlds.FirstOrDefault((World w) => w.Focus == World.WorldFocus.Background && w.State == World.WorldState.Running && !w.IsDisposed);

	public SessionInfo? PreferredSession
	{
		get
		{
			SessionInfo session = null;
			// Picks the session with the latest LastUpdate. On a tie the earlier entry is kept,
			// because the comparison is strict.
			foreach (SessionInfo candidate in sessions)
			{
				if (session == null || candidate.LastUpdate > session.LastUpdate)
				{
					session = candidate;
				}
			}
			return session;
		}
	}

	public string? MainName => PreferredWorld?.Name ?? PreferredSession?.Name ?? record?.Name;

	public Uri? MainThumbnail
	{
		get
		{
			// The session and record URLs are only used when they parse as absolute URIs;
			// otherwise the next source is tried.
			if (Userspace.GetThumbnailData(PreferredWorld)?.PublicThumbnailUrl is Uri result)
			{
				return result;
			}
			if (Uri.TryCreate(PreferredSession?.ThumbnailUrl, UriKind.Absolute, out result))
			{
				return result;
			}
			if (Uri.TryCreate(record?.ThumbnailURI, UriKind.Absolute, out result))
			{
				return result;
			}
			return null;
		}
	}

	public string WorldOrSessionId
	{
		get
		{
			// Order: the record id, then the first session that has a corresponding world id, then
			// the first world's id, then null.
			if (HasRecord)
			{
				return record.CombinedRecordId.ToString();
			}
			foreach (SessionInfo session in sessions)
			{
				if (session.ActualCorrespondingWorldId != null)
				{
					return session.ActualCorrespondingWorldId.ToString();
				}
			}
			foreach (World world in worlds)
			{
				return world.CorrespondingWorldId;
			}
			return null;
		}
	}

	public int SessionCount => sessions.Count;

	public int WorldCount => worlds.Count;

	public override string ToString()
	{
		return $"Name: {MainName}, UniqueId: {UniqueId}, Record: {HasRecord}, Sessions: {sessions.Count}, Worlds: {worlds.Count}";
	}
}
