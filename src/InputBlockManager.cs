/*
 * Keeps input blocks in three tiers: registered by the group being evaluated, staged until its
 * priority level ends, and active. The active tier holds blocked properties plus global blockers
 * of any type, keyed by Type. InputBindingManager clears all tiers every frame, reloads the global
 * blocks from the input interface, and then moves entries up one tier at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace FenrefenEngine;

public class InputBlockManager
{
	public World World { get; private set; }
	public Engine Engine => World?.Engine;
	public IReadOnlyDictionary<Type, IList> GlobalBlockers => globalBlockers;

	/// <summary>
	/// blockInGroup marks the entries that SubmitGroupPriorityLevelBlocks also copies into
	/// groupBlockedProperties.
	/// </summary>
	private readonly struct PropertyBlock
	{
		public readonly ControllerProperty property;
		public readonly bool blockInGroup;

		public PropertyBlock(ControllerProperty property, bool blockInGroup)
		{
			this.property = property;
			this.blockInGroup = blockInGroup;
		}
	}

	private HashSet<ControllerProperty> blockedProperties = new HashSet<ControllerProperty>();
	private Dictionary<Type, IList> globalBlockers = new Dictionary<Type, IList>();
	private List<ControllerProperty> stagedProperties = new List<ControllerProperty>();
	private Dictionary<Type, IList> stagedBlockers = new Dictionary<Type, IList>();

	private List<PropertyBlock> registeredProperties = new List<PropertyBlock>();
	private Dictionary<Type, IList> registeredBlockers = new Dictionary<Type, IList>();

	private HashSet<ControllerProperty> groupBlockedProperties = new HashSet<ControllerProperty>();
	/// <summary>
	/// Counts how many registeredProperties entries have already been copied, so repeated calls add
	/// only the new ones. ClearRegisteredBlocks resets it to zero.
	/// </summary>
	private int submittedGroupPropertyIndex = 0;

	public InputBlockManager(World world)
	{
		World = world;
	}

	public bool IsPropertyBlocked(ControllerProperty property)
	{
		// A property counts as blocked if it is active or blocked within the current group level.
		return blockedProperties.Contains(property) || groupBlockedProperties.Contains(property);
	}

	public bool IsBlocked<T>(Predicate<T> check)
	{
		if (globalBlockers.TryGetValue(typeof(T), out var blockers))
		{
			var typedBlockers = (List<T>)blockers;
			foreach (var blocker in typedBlockers)
			{
				if (check(blocker))
					return true;
			}
		}

		return false;
	}

	public IList<T> GetBlockers<T>()
	{
		if (globalBlockers.TryGetValue(typeof(T), out var blockers))
			return (IList<T>)blockers;
		// Returns null, not an empty list, when the type has no entry.
		return null;
	}

	/// <summary>
	/// Empties the lists but keeps their type keys, so later lookups by type still find them.
	/// </summary>
	public void ClearBlocks()
	{
		blockedProperties.Clear();
		foreach (var blocker in globalBlockers)
			blocker.Value.Clear();
	}

	public void LoadGlobalBlocks()
	{
		Engine.InputInterface.GetBlockedProperties(blockedProperties);
		Engine.InputInterface.GetGlobalBlockers(globalBlockers);
	}

	public void RegisterProperty(ControllerProperty property, bool blockWithinGroup)
	{
		registeredProperties.Add(new PropertyBlock(property, blockWithinGroup));
	}

	public void RegisterBlocker<T>(T blocker)
	{
		// A list for T is created in all three dictionaries, so the type indexers in
		// StageRegisteredBlocks and SubmitStagedBlocks find a key.
		EnsureBlockerList<T>(globalBlockers);
		EnsureBlockerList<T>(stagedBlockers);
		EnsureBlockerList<T>(registeredBlockers).Add(blocker);
	}

	public void AddBlocker<T>(T blocker)
	{
		EnsureBlockerList<T>(globalBlockers).Add(blocker);
	}

	private List<T> EnsureBlockerList<T>(Dictionary<Type, IList> dictionary)
	{
		List<T> blockers;
		if (dictionary.TryGetValue(typeof(T), out var list))
		{
			blockers = (List<T>)list;
		}
		else
		{
			blockers = new List<T>();
			dictionary.Add(typeof(T), blockers);
		}
		return blockers;
	}

	public void SubmitRegisteredBlocksGlobally()
	{
		foreach (var property in registeredProperties)
			Engine.InputInterface.RegisterBlockedProperty(property.property);

		foreach (var kv in registeredBlockers)
		{
			Engine.InputInterface.RegisterGlobalBlockers(kv.Key, kv.Value);
		}
	}

	public void SubmitGroupPriorityLevelBlocks()
	{
		while (submittedGroupPropertyIndex < registeredProperties.Count)
		{
			var p = registeredProperties[submittedGroupPropertyIndex];
			if (p.blockInGroup) groupBlockedProperties.Add(p.property);
			submittedGroupPropertyIndex++;
		}
    }

	public void StageRegisteredBlocks()
	{
		foreach (var property in registeredProperties)
			stagedProperties.Add(property.property);

		foreach (var kv in registeredBlockers)
		{
			var staged = stagedBlockers[kv.Key];
			foreach (var val in kv.Value)
				staged.Add(val);
		}

		// Emptying the registered tier stops these blocks from being staged again by the next
		// group.
		ClearRegisteredBlocks();
	}

	public void SubmitStagedBlocks()
	{
		foreach (var property in stagedProperties)
		{
            blockedProperties.Add(property);
        }

        foreach (var kv in stagedBlockers)
		{
			var gb = globalBlockers[kv.Key];
			foreach (var val in kv.Value)
				gb.Add(val);
		}

		// Leaves the staged tier empty for the next priority level.
		ClearStagedBlocks();
	}

	public void ClearRegisteredBlocks()
	{
		registeredProperties.Clear();
		foreach (var blocker in registeredBlockers)
			blocker.Value.Clear();

		groupBlockedProperties.Clear();
		submittedGroupPropertyIndex = 0;
	}

	public void ClearStagedBlocks()
	{
		stagedProperties.Clear();
		foreach (var blocker in stagedBlockers)
			blocker.Value.Clear();
	}

	public void Clear()
	{
		ClearBlocks();
		ClearRegisteredBlocks();
		ClearStagedBlocks();
	}
}
