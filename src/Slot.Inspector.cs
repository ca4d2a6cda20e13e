namespace FenrefenEngine;

public partial class Slot
{
	/// <summary>
	/// Copies the slot as <see cref="Duplicate(Slot, bool, DuplicationSettings)"/> does; a local
	/// copy exists only on this machine, as do its children and components. With destroyOriginal
	/// the source is destroyed once copied.
	/// </summary>
	public Slot Duplicate(Slot duplicateRoot, bool keepGlobalTransform, DuplicationSettings settings, bool duplicateAsLocal = false, bool destroyOriginal = false)
	{
		Slot copy;
		if (!duplicateAsLocal)
		{
			copy = Duplicate(duplicateRoot, keepGlobalTransform, settings);
		}
		else
		{
			// What is added under a local slot is local: the copy is made under a local holder
			// that sits at the parent's origin, then moved up to the parent.
			Slot parent = duplicateRoot ?? currentParent ?? World.RootSlot;
			Slot holder = parent.AddLocalSlot("Duplicate");
			copy = Duplicate(holder, keepGlobalTransform, settings);
			copy.SetParent(parent, keepGlobalTransform: false);
			holder.Destroy();
		}
		if (destroyOriginal)
		{
			Destroy();
		}
		return copy;
	}

	/// <summary>
	/// Copies a component onto this slot; with forcePersistent the copy is saved even when its
	/// source was not.
	/// </summary>
	public T DuplicateComponent<T>(T source, bool forcePersistent) where T : Component
	{
		T copy = DuplicateComponent(source);
		if (forcePersistent)
		{
			copy.Persistent = true;
		}
		return copy;
	}
}
