using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Maps the RefIDs of a world to the global IDs (Guids) that saved data uses, so references in
/// saved data can be written without RefIDs and resolved to new RefIDs on load. References to a
/// global ID that isn't associated yet wait until it is.
/// </summary>
public class ReferenceTranslator
{
	private readonly Dictionary<Guid, RefID> global2Local = new Dictionary<Guid, RefID>();

	private readonly Dictionary<RefID, Guid> local2Global = new Dictionary<RefID, Guid>();

	private readonly Dictionary<Guid, List<ISyncRef>> requests = new Dictionary<Guid, List<ISyncRef>>();

	public IReadOnlyDictionary<Guid, RefID> Global2Local => global2Local;

	public bool HasReference(RefID local)
	{
		return local2Global.ContainsKey(local);
	}

	public bool HasReference(Guid global)
	{
		return global2Local.ContainsKey(global);
	}

	public bool Contains(Guid global)
	{
		return global2Local.ContainsKey(global);
	}

	/// <summary>
	/// The global ID of a RefID, made up on first use.
	/// </summary>
	public Guid Fetch(RefID local)
	{
		if (!local2Global.TryGetValue(local, out var global))
		{
			global = Guid.NewGuid();
			local2Global.Add(local, global);
			global2Local.Add(global, local);
		}
		return global;
	}

	/// <summary>
	/// Associates a loaded element's RefID with the global ID it was saved under, and resolves the
	/// references waiting for it. An additional reference is only associated when the RefID has
	/// none yet.
	/// </summary>
	public void Associate(RefID local, Guid global, bool isAdditionalReference = false)
	{
		if (isAdditionalReference && local2Global.ContainsKey(local))
		{
			return;
		}
		global2Local[global] = local;
		if (!local2Global.ContainsKey(local) || !isAdditionalReference)
		{
			local2Global[local] = global;
		}
		if (requests.Remove(global, out var waiting))
		{
			foreach (ISyncRef requestee in waiting)
			{
				requestee.Value = local;
			}
		}
	}

	/// <summary>
	/// Sets the reference to the element saved under the global ID, now or once it is associated.
	/// </summary>
	public void Request(Guid global, ISyncRef requestee)
	{
		if (global2Local.TryGetValue(global, out var local))
		{
			requestee.Value = local;
			return;
		}
		if (!requests.TryGetValue(global, out var list))
		{
			list = new List<ISyncRef>();
			requests.Add(global, list);
		}
		list.Add(requestee);
	}

	public Dictionary<Guid, List<ISyncRef>> GetUnresolvedRequests()
	{
		return new Dictionary<Guid, List<ISyncRef>>(requests);
	}

	public void ClearRequests()
	{
		requests.Clear();
	}
}
