/*
 * Awaiting an Updates value always suspends, because IsCompleted is false, and OnCompleted posts
 * the continuation to the current CoroutineManager to run Count updates later. The continuation
 * runs with the manager and updatable that were current at the await put back into the ambient
 * values. That updatable is also nested as currently updating in the world's UpdateManager.
 * Afterwards, the earlier values and nesting are restored.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Awaited inside a world task, resumes the task in the world's update the given number of updates
/// later, as <see cref="NextUpdate"/> does for one.
/// </summary>
public readonly struct Updates : INotifyCompletion
{
	public readonly int Count;

	public Updates(int count)
	{
		Count = count;
	}

	public bool IsCompleted => false;

	public Updates GetAwaiter()
	{
		return this;
	}

	public void OnCompleted(Action continuation)
	{
		// Awaiting with no ambient manager set logs the error and throws, so nothing is ever
		// posted.
		CoroutineManager manager = CoroutineManager.Manager.Value;
		if (manager == null)
		{
			UniLog.Error("Cannot yield to world, origin CoroutineManager is null!");
			throw new Exception("Cannot yield to world, origin CoroutineManager is null!");
		}
		manager.PostDelayed(delegate(object u)
		{
			IUpdatable updatable = u as IUpdatable;
			// The delayed callback saves the ambient values it finds and puts them back after the
			// continuation. It therefore leaves the thread's manager and updatable as they were,
			// while the updatable passed as state is the one captured at the await.
			CoroutineManager previousManager = CoroutineManager.Manager.Value;
			IUpdatable previousUpdatable = CoroutineManager.Updatable.Value;
			CoroutineManager.Updatable.Value = updatable;
			CoroutineManager.Manager.Value = manager;
			if (updatable != null && manager.World != null)
			{
				manager.World.UpdateManager.NestCurrentlyUpdating(updatable);
			}
			continuation();
			CoroutineManager.Updatable.Value = previousUpdatable;
			CoroutineManager.Manager.Value = previousManager;
			if (updatable != null && manager.World != null)
			{
				manager.World.UpdateManager.PopCurrentlyUpdating(updatable);
			}
		}, CoroutineManager.Updatable.Value, Count);
	}

	public void GetResult()
	{
	}
}
