// Replacement for Awwdio's ChangesBatch: changes made on the engine's thread to a space, its
// listeners, outputs and filters, gathered and handed to the simulator as one unit. The audio
// thread applies a finished batch whole at the start of a frame, so a frame never sees half of it.
using System;
using System.Collections.Generic;

namespace Awwdio;

public class ChangesBatch
{
	private readonly List<Action> _changes = new List<Action>();

	internal AudioSpace Space { get; }

	internal bool IsFinished { get; private set; }

	internal ChangesBatch(AudioSpace space)
	{
		Space = space;
	}

	internal void Add(Action change)
	{
		if (IsFinished)
			throw new InvalidOperationException("The changes batch is already finished");
		_changes.Add(change);
	}

	internal void Finish()
	{
		if (IsFinished)
			throw new InvalidOperationException("The changes batch is already finished");
		IsFinished = true;
	}

	internal void Apply()
	{
		foreach (Action change in _changes)
			change();
	}

	/// <summary>
	/// Adds the change to the batch, or, without a batch, queues it on its own for the next frame.
	/// </summary>
	internal static void Schedule(ChangesBatch batch, AudioSimulator simulator, Action change)
	{
		if (batch != null)
			batch.Add(change);
		else
			simulator.EnqueueChange(change);
	}
}
