using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine.Undo;

/// <summary>
/// Keeps a world's undo steps, one slot each under its own slot, oldest first. Each user takes back
/// and brings again only the steps they made. A new step drops the steps that user had undone.
/// </summary>
[Category(new string[] { "Undo" })]
public class UndoManager : Component
{
	public readonly Sync<bool> UnsavedChanges;

	private BatchAction _activeBatch;

	private UndoInputs _inputs;

	/// <summary>
	/// The undo and redo actions (Ctrl+Z and Ctrl+Y on a keyboard) take back and bring again the
	/// local user's steps in this world.
	/// </summary>
	protected override void OnStart()
	{
		_inputs = new UndoInputs();
		Input.RegisterInputGroup(_inputs, this, OnInputUpdate);
	}

	private void OnInputUpdate()
	{
		if (_inputs.Undo.Pressed)
		{
			Undo();
		}
		else if (_inputs.Redo.Pressed)
		{
			Redo();
		}
	}

	protected override void OnDispose()
	{
		if (_inputs != null)
		{
			Input.UnregisterInputGroup(ref _inputs);
		}
		base.OnDispose();
	}

	private IEnumerable<IUndoable> LocalSteps()
	{
		for (int i = 0; i < Slot.ChildrenCount; i++)
		{
			Slot step = Slot[i];
			if (step.GetAllocatingUser() == LocalUser && step.GetComponent<IUndoable>() is IUndoable undoable)
			{
				yield return undoable;
			}
		}
	}

	private IUndoable LastPerformed()
	{
		IUndoable last = null;
		foreach (IUndoable step in LocalSteps())
		{
			if (step.IsActionValid && step.IsPerformed)
			{
				last = step;
			}
		}
		return last;
	}

	/// <summary>
	/// Adds a step of type U and runs the action on it, or, when updateCheck accepts the latest step
	/// (a U), runs the action on that one instead, merging the two edits into one step.
	/// </summary>
	public U Do<U>(Action<U> action, Predicate<U> updateCheck = null, string description = null) where U : Component, IUndoable, new()
	{
		Slot root = (_activeBatch != null && !_activeBatch.IsRemoved) ? _activeBatch.Slot : Slot;
		U step = null;
		if (updateCheck != null && root.ChildrenCount > 0 && root[root.ChildrenCount - 1].GetComponent<U>() is U last && last.IsPerformed && last.Slot.GetAllocatingUser() == LocalUser && updateCheck(last))
		{
			step = last;
		}
		if (step == null)
		{
			if (root == Slot)
			{
				DropUndoneSteps();
			}
			step = root.AddSlot("Undo Step").AttachComponent<U>();
		}
		action(step);
		if (description != null)
		{
			step.Description = description;
		}
		UnsavedChanges.Value = true;
		return step;
	}

	private void DropUndoneSteps()
	{
		List<IUndoable> undone = new List<IUndoable>();
		foreach (IUndoable step in LocalSteps())
		{
			if (!step.IsPerformed)
			{
				undone.Add(step);
			}
		}
		foreach (IUndoable step in undone)
		{
			step.Slot.Destroy();
		}
	}

	public void Undo()
	{
		IUndoable step = LastPerformed();
		if (step != null)
		{
			step.Undo();
			UnsavedChanges.Value = true;
		}
	}

	/// <summary>
	/// Brings back the oldest undone step that follows the last performed one.
	/// </summary>
	public void Redo()
	{
		IUndoable last = LastPerformed();
		bool afterLast = last == null;
		foreach (IUndoable step in LocalSteps())
		{
			if (step == last)
			{
				afterLast = true;
			}
			else if (afterLast && step.IsActionValid && !step.IsPerformed)
			{
				step.Redo();
				UnsavedChanges.Value = true;
				return;
			}
		}
	}

	public void Clear()
	{
		_activeBatch = null;
		Slot.DestroyChildren();
	}

	/// <summary>
	/// Collects the steps that follow into one batch step until EndBatch.
	/// </summary>
	public BatchAction BeginBatch(in LocaleString description)
	{
		string text = this.GetLocalized(description);
		BatchAction batch = Do<BatchAction>(b => b.Description = text);
		_activeBatch = batch;
		return batch;
	}

	public void EndBatch()
	{
		_activeBatch = null;
	}

	public void SetActiveBatch(BatchAction batch)
	{
		_activeBatch = batch;
	}

	/// <summary>
	/// Removes the steps of type U that the filter accepts, the local user's only unless allUsers.
	/// </summary>
	public void ClearUndoPoints<U>(Predicate<U> filter, bool allUsers) where U : class, IUndoable
	{
		for (int i = Slot.ChildrenCount - 1; i >= 0; i--)
		{
			Slot step = Slot[i];
			if ((allUsers || step.GetAllocatingUser() == LocalUser) && step.GetComponent<IUndoable>() is U undoable && (filter == null || filter(undoable)))
			{
				step.Destroy();
			}
		}
	}
}
