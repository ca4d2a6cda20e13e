/*
 * Options for duplicating slots: optional slot and component filters, a type remapper, and a
 * lookup from requested source slots to their copies.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public class DuplicationSettings
{
	public Predicate<Slot> SlotFilter { get; set; }

	public Predicate<Component> ComponentFilter { get; set; }

	public Func<Type, Type> TypeRemapper { get; set; }

	public Dictionary<Slot, Slot> SlotMapping { get; set; }

	public DuplicationSettings()
	{
	}

	public DuplicationSettings(Func<Type, Type> typeRemapper)
	{
		TypeRemapper = typeRemapper;
	}

	public DuplicationSettings(Predicate<Slot> slotFilter)
	{
		SlotFilter = slotFilter;
	}

	public DuplicationSettings(Predicate<Component> componentFilter)
	{
		ComponentFilter = componentFilter;
	}

	public DuplicationSettings(Predicate<Slot> slotFilter, Func<Type, Type> typeRemapper)
	{
		SlotFilter = slotFilter;
		TypeRemapper = typeRemapper;
	}

	/// <summary>
	/// Records a slot with a null copy until RegisterCopy fills it in. Requesting the same slot
	/// twice throws, because Dictionary.Add rejects duplicate keys.
	/// </summary>
	public void RequestSlotMapping(Slot slot)
	{
		if (SlotMapping == null)
		{
			SlotMapping = new Dictionary<Slot, Slot>();
		}
		SlotMapping.Add(slot, null);
	}

	public void RegisterCopy(Slot source, Slot duplicate)
	{
		// Copies are stored only for slots requested beforehand, and unrequested slots are
		// ignored.
		if (SlotMapping != null && SlotMapping.ContainsKey(source))
		{
			SlotMapping[source] = duplicate;
		}
	}
}
