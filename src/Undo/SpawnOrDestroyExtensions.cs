/*
 * Extension methods that spawn or destroy slots and components through the world's undo manager,
 * recording a SpawnOrDestroy action with a localized description. When the slot is protected or
 * carries an INoDestroyUndo component, destroy helpers destroy directly and spawn helpers record
 * nothing. In both cases the helper returns null instead of an undo action.
 */
using System;
using FenrefenEngine.Undo;

namespace FenrefenEngine.Undo;

public static class SpawnOrDestroyExtensions
{
	public static bool NoDestroyUndo(this Slot slot)
	{
		return slot.IsProtected || slot.GetComponent<INoDestroyUndo>() != null;
	}

	public static SpawnOrDestroy UndoableDestroy(this Slot slot, bool sendDestroyingEvent = true)
	{
		if (slot.NoDestroyUndo())
		{
			slot.Destroy(sendDestroyingEvent);
			return null;
		}
		// The description argument is built before Do runs the destroy, so it still holds the
		// slot's current name.
		return slot.World.Do(delegate(SpawnOrDestroy a)
		{
			a.DestroyObject(slot, sendDestroyingEvent);
		}, null, LocaleHelper.GetLocalized(slot, "Undo.Destroy", (string)null, "name", slot.Name));
	}

	public static SpawnOrDestroy UndoableDestroyPreservingAssets(this Slot slot)
	{
		if (slot.NoDestroyUndo())
		{
			slot.DestroyPreservingAssets();
			return null;
		}
		return slot.World.Do(delegate(SpawnOrDestroy a)
		{
			a.DestroyPreservingAssets(slot);
		}, null, LocaleHelper.GetLocalized(slot, "Undo.Destroy", (string)null, "name", slot.Name));
	}

	public static SpawnOrDestroy UndoableDestroy(this Component component, Action<Worker> onRestored = null)
	{
		// The exemption is checked on the component's slot, so an exempt slot also exempts every
		// component on it.
		if (component.Slot.NoDestroyUndo())
		{
			component.Destroy();
			return null;
		}
		return component.World.Do(delegate(SpawnOrDestroy a)
		{
			// onRestored is passed through unchanged to the recorded action.
			a.DestroyObject(component, sendDestroyingEvents: true, onRestored);
		}, null, LocaleHelper.GetLocalized(component, "Undo.DestroyComponent", (string)null, ("component_type", (object)component.GetType()), ("slot_name", (object)component.Slot.Name)));
	}

	public static SpawnOrDestroy CreateSpawnUndoPoint(this Slot slot, string description = null, Action<Worker> onRestored = null)
	{
		if (slot.NoDestroyUndo())
		{
			return null;
		}
		// Marks the passed slot, which already exists, as spawned.
		return slot.World.Do(delegate(SpawnOrDestroy a)
		{
			a.ObjectSpawned(slot, onRestored);
		}, null, description ?? LocaleHelper.GetLocalized(slot, "Undo.Spawn", (string)null, "name", slot.Name));
	}

	public static SpawnOrDestroy CreateSpawnUndoPoint(this Component component, Action<Worker> onRestored = null)
	{
		if (component.Slot.NoDestroyUndo())
		{
			return null;
		}
		return component.World.Do(delegate(SpawnOrDestroy a)
		{
			a.ObjectSpawned(component, onRestored);
		}, null, LocaleHelper.GetLocalized(component, "Undo.SpawnComponent", (string)null, ("component_type", (object)component.GetType()), ("slot_name", (object)component.Slot.Name)));
	}
}
