/*
 * The contract for a component on a Slot, gathering the worker, update, change, link and lifecycle
 * interfaces. It adds string keys that can be assigned, checked and removed.
 */
using Elements.Core;
using Elements.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

public interface IComponent : IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	Slot Slot { get; }

	bool IsUnderLocalUser { get; }

	/// <summary>
	/// version defaults to 0 and onlyFree to false.
	/// </summary>
	bool AssignKey(string key, int version = 0, bool onlyFree = false);

	bool HasKey(string key);

	void RemoveKey(string key);
}
