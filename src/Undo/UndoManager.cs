using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine.Undo;

/// <summary>
/// Keeps each user's undo history as slots under that user's UndoListRoot, oldest first. Steps that
/// are not performed are the redo steps; a new step drops them. While a batch is active, new steps
/// go under the batch's slot and undo as one.
/// </summary>
[Category(new string[] { "Undo" })]
public class UndoManager : Component
{
	public readonly Sync<bool> UnsavedChanges;

	private BatchAction _activeBatch;

	private UndoInputs _inputs;

	protected override void OnStart()
	{
		base.OnStart();
		_inputs = new UndoInputs();
		base.Input.RegisterInputGroup(_inputs, this, OnInputUpdate);
	}

	protected override void OnDispose()
	{
		if (_inputs != null)
		{
			base.Input.UnregisterInputGroup(ref _inputs);
		}
		base.OnDispose();
	}

	private void OnInputUpdate()
	{
		if (_inputs.Undo.Pressed)
		{
			Undo();
		}
		if (_inputs.Redo.Pressed)
		{
			Redo();
		}
	}

	/// <summary>
	/// The history of the user, or null when the user has none and create is false.
	/// </summary>
	public Slot GetUserList(User user, bool create = true)
	{
		foreach (Slot child in base.Slot.Children)
		{
			UndoListRoot root = child.GetComponent<UndoListRoot>();
			if (root != null && root.OwnerUser.Target == user)
			{
				return child;
			}
		}
		if (!create)
		{
			return null;
		}
		Slot slot = base.Slot.AddSlot(user.UserName + " Undo");
		slot.AttachComponent<UndoListRoot>().OwnerUser.Target = user;
		return slot;
	}

	/// <summary>
	/// Runs the action on a new step of the local user, or on the last performed step when
	/// updateCheck accepts it, so repeated edits of one thing merge into one step.
	/// </summary>
	public U Do<U>(Action<U> action, Predicate<U> updateCheck = null, string description = null) where U : Component, IUndoable, new()
	{
		if (_activeBatch != null && _activeBatch.IsRemoved)
		{
			_activeBatch = null;
		}
		Slot list = _activeBatch?.Slot ?? GetUserList(base.LocalUser);
		U step = null;
		if (updateCheck != null && list.ChildrenCount > 0 && list[list.ChildrenCount - 1].GetComponent<IUndoable>() is U last && last.IsPerformed && updateCheck(last))
		{
			step = last;
		}
		else
		{
			for (int i = list.ChildrenCount - 1; i >= 0; i--)
			{
				IUndoable undoable = list[i].GetComponent<IUndoable>();
				if (undoable == null || !undoable.IsPerformed)
				{
					list[i].Destroy();
				}
			}
			step = list.AddSlot(typeof(U).Name).AttachComponent<U>();
		}
		action?.Invoke(step);
		if (description != null)
		{
			step.Description = description;
		}
		UnsavedChanges.Value = true;
		return step;
	}

	/// <summary>
	/// Reverts the local user's latest performed step.
	/// </summary>
	public void Undo()
	{
		Slot list = GetUserList(base.LocalUser, create: false);
		for (int i = (list?.ChildrenCount ?? 0) - 1; i >= 0; i--)
		{
			IUndoable undoable = list[i].GetComponent<IUndoable>();
			if (undoable != null && undoable.IsActionValid && undoable.IsPerformed)
			{
				undoable.Undo();
				UnsavedChanges.Value = true;
				return;
			}
		}
	}

	/// <summary>
	/// Applies again the local user's oldest reverted step.
	/// </summary>
	public void Redo()
	{
		Slot list = GetUserList(base.LocalUser, create: false);
		for (int i = 0; i < (list?.ChildrenCount ?? 0); i++)
		{
			IUndoable undoable = list[i].GetComponent<IUndoable>();
			if (undoable != null && undoable.IsActionValid && !undoable.IsPerformed)
			{
				undoable.Redo();
				UnsavedChanges.Value = true;
				return;
			}
		}
	}

	/// <summary>
	/// Drops the local user's whole history.
	/// </summary>
	public void Clear()
	{
		GetUserList(base.LocalUser, create: false)?.DestroyChildren();
		_activeBatch = null;
	}

	public BatchAction BeginBatch(in LocaleString description)
	{
		string text = this.GetLocalized(description);
		BatchAction batch = Do<BatchAction>(null, null, text);
		_activeBatch = batch;
		return batch;
	}

	/// <summary>
	/// Ends the active batch; a batch begun inside another hands back to the outer one.
	/// </summary>
	public void EndBatch()
	{
		_activeBatch = _activeBatch?.Slot.Parent?.GetComponent<BatchAction>();
	}

	public void SetActiveBatch(BatchAction batch)
	{
		_activeBatch = batch;
	}

	/// <summary>
	/// Removes the steps of type U that pass the filter, from the local user's history or from
	/// every user's.
	/// </summary>
	public void ClearUndoPoints<U>(Predicate<U> filter, bool allUsers) where U : class, IUndoable
	{
		List<Slot> remove = new List<Slot>();
		foreach (Slot child in base.Slot.Children)
		{
			UndoListRoot root = child.GetComponent<UndoListRoot>();
			if (root == null || (!allUsers && root.OwnerUser.Target != base.LocalUser))
			{
				continue;
			}
			foreach (Slot stepSlot in child.Children)
			{
				if (stepSlot.GetComponent<IUndoable>() is U step && (filter == null || filter(step)))
				{
					remove.Add(stepSlot);
				}
			}
		}
		foreach (Slot slot in remove)
		{
			slot.Destroy();
		}
	}
}
