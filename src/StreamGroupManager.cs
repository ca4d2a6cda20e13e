using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine;

/// <summary>
/// The groups a user's streams are sent in, one per group name the streams use, indexed in the
/// order of their names so that every machine numbers the groups of a user alike. The streams of
/// one group go out in one message per sync tick.
/// </summary>
public class StreamGroupManager
{
	private readonly List<StreamGroup> groups = new List<StreamGroup>();

	private bool dirty = true;

	public User User { get; }

	public IReadOnlyList<StreamGroup> Groups
	{
		get
		{
			Refresh();
			return groups;
		}
	}

	public StreamGroupManager(User user)
	{
		User = user;
	}

	/// <summary>
	/// The streams or their groups changed: the groups are worked out again when next asked for.
	/// </summary>
	internal void MarkDirty()
	{
		dirty = true;
	}

	private void Refresh()
	{
		if (!dirty)
		{
			return;
		}
		dirty = false;
		groups.Clear();
		uint version = User.StreamConfigurationVersion;
		foreach (string name in User.Streams.Select(s => s.Group ?? "").Distinct().OrderBy(n => n, System.StringComparer.Ordinal))
		{
			groups.Add(new StreamGroup(name, (ushort)groups.Count) { LastConfigurationVersion = version });
		}
	}

	public ushort GetGroupIndex(string name)
	{
		Refresh();
		name ??= "";
		foreach (StreamGroup group in groups)
		{
			if (group.Name == name)
			{
				return group.GroupIndex;
			}
		}
		return ushort.MaxValue;
	}

	public StreamGroup GetGroup(ushort index)
	{
		Refresh();
		StreamGroup group = groups[index];
		group.LastConfigurationVersion = User.StreamConfigurationVersion;
		return group;
	}
}
