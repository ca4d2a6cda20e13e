using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Runs a world's updatables in its update: startups, updates in update order, and changes for
/// those whose members changed. It also tracks whose code is running, which drives rely on.
/// </summary>
public class UpdateManager
{
	private readonly List<IUpdatable> updatables = new List<IUpdatable>();

	private bool updatablesSorted = true;

	private readonly List<IUpdatable> startups = new List<IUpdatable>();

	private List<IUpdatable> changed = new List<IUpdatable>();

	private List<IUpdatable> changedProcessing = new List<IUpdatable>();

	private readonly HashSet<IUpdatable> registered = new HashSet<IUpdatable>();

	private readonly Stack<IUpdatable> currentlyUpdating = new Stack<IUpdatable>();

	private readonly List<IAudioUpdatable> audioUpdatables = new List<IAudioUpdatable>();

	/// <summary>
	/// Counts the change passes, handed to each updatable as its LastChangeUpdateIndex.
	/// </summary>
	private int changeUpdateIndex;

	/// <summary>
	/// Changes that keep causing changes stop after this many passes in one update; the rest run
	/// in the next update.
	/// </summary>
	public const int MAX_CHANGE_PASSES = 32;

	public World World { get; private set; }

	/// <summary>
	/// The updatable whose code runs now, or null.
	/// </summary>
	public IUpdatable CurrentlyUpdating => currentlyUpdating.Count > 0 ? currentlyUpdating.Peek() : null;

	private User currentlyUpdatingUser;

	/// <summary>
	/// The user whose changes are being applied: the one set while processing another user's data,
	/// else the local user.
	/// </summary>
	public User CurrentlyUpdatingUser
	{
		get => currentlyUpdatingUser ?? World.LocalUser;
		set => currentlyUpdatingUser = value;
	}

	/// <summary>
	/// Raised when an updatable is marked for the changes stage.
	/// </summary>
	public event Action<IUpdatable> UpdatableChanged;

	public UpdateManager(World world)
	{
		World = world;
	}

	public void NestCurrentlyUpdating(IUpdatable updatable)
	{
		currentlyUpdating.Push(updatable);
	}

	public void PopCurrentlyUpdating(IUpdatable updatable)
	{
		if (currentlyUpdating.Count == 0 || currentlyUpdating.Peek() != updatable)
		{
			throw new InvalidOperationException($"Popping {updatable} which isn't the currently updating {CurrentlyUpdating}");
		}
		currentlyUpdating.Pop();
	}

	public bool IsCurrentlyUpdating(object updatable)
	{
		return currentlyUpdating.Count > 0 && currentlyUpdating.Peek() == updatable;
	}

	/// <summary>
	/// Runs the updatable's startup in the next update, then updates it every update.
	/// </summary>
	public void RegisterForStartup(IUpdatable updatable)
	{
		if (registered.Add(updatable))
		{
			startups.Add(updatable);
		}
	}

	public void RegisterChanged(IUpdatable updatable)
	{
		changed.Add(updatable);
		UpdatableChanged?.Invoke(updatable);
	}

	public void UpdateOrderChanged(IUpdatable updatable)
	{
		updatablesSorted = false;
	}

	public void Unregister(IUpdatable updatable)
	{
		if (registered.Remove(updatable))
		{
			startups.Remove(updatable);
			updatables.Remove(updatable);
		}
	}

	public void RegisterForAudioUpdates(IAudioUpdatable updatable)
	{
		lock (audioUpdatables)
			audioUpdatables.Add(updatable);
	}

	public void UnregisterFromAudioUpdates(IAudioUpdatable updatable)
	{
		lock (audioUpdatables)
			audioUpdatables.Remove(updatable);
	}

	/// <summary>
	/// Runs the audio updates of the registered updatables, on the audio thread at the start of
	/// each audio frame.
	/// </summary>
	public void RunAudioUpdates()
	{
		IAudioUpdatable[] updatables;
		lock (audioUpdatables)
			updatables = audioUpdatables.ToArray();
		foreach (IAudioUpdatable updatable in updatables)
		{
			updatable.InternalRunAudioUpdate();
		}
	}

	/// <summary>
	/// Tells the registered updatables that the audio devices changed.
	/// </summary>
	public void RunAudioConfigurationChanged()
	{
		IAudioUpdatable[] updatables;
		lock (audioUpdatables)
			updatables = audioUpdatables.ToArray();
		foreach (IAudioUpdatable updatable in updatables)
		{
			updatable.InternalRunAudioConfigurationChanged();
		}
	}

	private void Run(IUpdatable updatable, Action action)
	{
		NestCurrentlyUpdating(updatable);
		try
		{
			action();
		}
		catch (Exception ex)
		{
			World.UpdatableFailed(updatable, ex);
		}
		finally
		{
			PopCurrentlyUpdating(updatable);
		}
	}

	/// <summary>
	/// Starts the updatables registered since the last update; returns how many.
	/// </summary>
	internal int RunStartups()
	{
		int count = 0;
		while (startups.Count > 0)
		{
			IUpdatable[] batch = startups.ToArray();
			startups.Clear();
			foreach (IUpdatable updatable in batch)
			{
				if (updatable.IsRemoved || !registered.Contains(updatable))
				{
					continue;
				}
				Run(updatable, updatable.InternalRunStartup);
				updatables.Add(updatable);
				updatablesSorted = false;
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Updates every started updatable, lower update order first; returns how many ran.
	/// </summary>
	internal int RunUpdates()
	{
		if (!updatablesSorted)
		{
			MergeSort(updatables);
			updatablesSorted = true;
		}
		IUpdatable[] batch = updatables.ToArray();
		foreach (IUpdatable updatable in batch)
		{
			if (!updatable.IsRemoved)
			{
				Run(updatable, updatable.InternalRunUpdate);
			}
		}
		return batch.Length;
	}

	/// <summary>
	/// Runs OnChanges of the changed updatables in update order. Changes made meanwhile are run in
	/// further passes of the same stage; returns how many ran.
	/// </summary>
	internal int RunChanges()
	{
		int count = 0;
		for (int pass = 0; pass < MAX_CHANGE_PASSES && changed.Count > 0; pass++)
		{
			List<IUpdatable> batch = changed;
			changed = changedProcessing;
			changedProcessing = batch;
			MergeSort(batch);
			changeUpdateIndex++;
			foreach (IUpdatable updatable in batch)
			{
				if (updatable.IsRemoved || !updatable.IsChangeDirty)
				{
					continue;
				}
				int index = changeUpdateIndex;
				Run(updatable, () => updatable.InternalRunApplyChanges(index));
				count++;
			}
			batch.Clear();
		}
		return count;
	}

	/// <summary>
	/// A stable sort by update order, so equal orders keep their registration order.
	/// </summary>
	private static void MergeSort(List<IUpdatable> list)
	{
		IUpdatable[] sorted = list.ToArray();
		int[] keys = new int[sorted.Length];
		for (int i = 0; i < sorted.Length; i++)
		{
			keys[i] = sorted[i].UpdateOrder;
		}
		int[] order = new int[sorted.Length];
		for (int i = 0; i < order.Length; i++)
		{
			order[i] = i;
		}
		Array.Sort(order, (int a, int b) => keys[a] != keys[b] ? keys[a].CompareTo(keys[b]) : a.CompareTo(b));
		list.Clear();
		foreach (int i in order)
		{
			list.Add(sorted[i]);
		}
	}
}
