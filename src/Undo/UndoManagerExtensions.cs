/*
 * World extension methods that find or create the world's UndoManager and forward undo, redo,
 * batching and clearing calls to it. Lookup goes through the world key "UndoManager": an existing
 * key owner is reused. Otherwise a manager under the root slot is claimed, and only if none exists
 * is a new slot with a manager added.
 */
using System;
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine.Undo;

public static class UndoManagerExtensions
{
	public static bool HasUnsavedChanges(this World world)
	{
		// Passes addNew false, so this query never creates a manager; a world with no manager
		// reads as having no unsaved changes.
		return world.GetUndoManager(addNew: false)?.UnsavedChanges.Value ?? false;
	}

	public static void SetUnsavedChanges(this World world, bool state)
	{
		// Unlike the query, setting the flag creates a manager if the world has none.
		world.GetUndoManager().UnsavedChanges.Value = state;
	}

	public static UndoManager GetUndoManager(this World world, bool addNew = true)
	{
		UndoManager result = world.KeyOwner("UndoManager") as UndoManager;
		// With addNew false, this returns the key owner or null without searching the hierarchy.
		if (result != null || !addNew)
		{
			return result;
		}
		result = world.RootSlot.GetComponentInChildren<UndoManager>();
		if (result == null)
		{
			result = world.RootSlot.AddSlot("Undo Manager").AttachComponent<UndoManager>();
		}
		// Requests the key for the found or new manager so the KeyOwner lookup above can return it
		// on later calls.
		world.RequestKey(result, "UndoManager");
		return result;
	}

	public static U Do<U>(this World world, Action<U> action, Predicate<U> updateCheck = null, string description = null) where U : Component, IUndoable, new()
	{
		return world.GetUndoManager().Do(action, updateCheck, description);
	}

	public static void Undo(this World world)
	{
		world.GetUndoManager().Undo();
	}

	public static void Redo(this World world)
	{
		world.GetUndoManager().Redo();
	}

	public static void Clear(this World world)
	{
		world.GetUndoManager().Clear();
	}

	public static BatchAction BeginUndoBatch(this World world, LocaleString description)
	{
		return world.GetUndoManager().BeginBatch(in description);
	}

	public static void EndUndoBatch(this World world)
	{
		world.GetUndoManager().EndBatch();
	}

	public static void SetActiveUndoBatch(this World world, BatchAction batch)
	{
		world.GetUndoManager().SetActiveBatch(batch);
	}

	public static void ClearUndoPoints<U>(this World world, Predicate<U> filter, bool allUsers) where U : class, IUndoable
	{
		world.GetUndoManager().ClearUndoPoints(filter, allUsers);
	}
}
