/*
 * Keeps a synced table from stringified global IDs to world elements. It is filled from a
 * reference translator on save and fed back into one on load.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class SavedReferenceTable : Component
{
	public readonly SyncRefDictionary<string, IWorldElement> Table;

	public void Extract(SaveControl saveControl)
	{
		Extract(saveControl.ReferenceTranslator);
	}

	public void Extract(ReferenceTranslator referenceTranslator)
	{
		foreach (var item in referenceTranslator.Global2Local)
		{
			// Only IDs that resolve to live objects are stored, and an existing key is
			// overwritten.
			if (World.ReferenceController.GetObjectOrNull(item.Value) is { } element)
			{
				var key = item.Key.ToString();
				if (Table.ContainsKey(key))
				{
					Table[key] = element;
				}
				else
				{
					Table.Add(key, element);
				}
			}
		}
	}

	public void Fill(ReferenceTranslator referenceTranslator)
	{
		foreach (var keyValue in Table)
		{
			if (keyValue.Value != null && !referenceTranslator.HasReference(keyValue.Value.ReferenceID))
			{
				// Keys must parse as Guids, and elements the translator already knows are left
				// alone.
				referenceTranslator.Associate(keyValue.Value.ReferenceID, Guid.Parse(keyValue.Key));
			}
		}
	}

	public void Fill(LoadControl loadControl)
	{
		Fill(loadControl.ReferenceTranslator);
	}
}
