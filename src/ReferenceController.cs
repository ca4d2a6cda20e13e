using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Hands out the RefIDs of a world's elements and finds an element by its RefID.
/// Allocation runs in a context: a user byte and the next position in that user's range. Blocks
/// push a context (a given start ID, or this machine's local range) and pop back to the one before,
/// which then resumes past everything allocated in its range meanwhile.
/// </summary>
public class ReferenceController
{
	private struct AllocationContext
	{
		public byte user;

		public ulong position;
	}

	private readonly Dictionary<RefID, IWorldElement> objects = new Dictionary<RefID, IWorldElement>();

	private readonly Stack<AllocationContext> contexts = new Stack<AllocationContext>();

	/// <summary>
	/// One past the highest position allocated so far, per user byte.
	/// </summary>
	private readonly ulong[] nextFree = new ulong[256];

	private AllocationContext current;

	public World World { get; private set; }


	public IEnumerable<KeyValuePair<RefID, IWorldElement>> AllObjects => objects;

	/// <summary>
	/// Position 0 of the user byte 0 is RefID.Null, so allocation starts at 1.
	/// </summary>
	public ReferenceController(World world)
	{
		World = world;
		nextFree[0] = 1;
		nextFree[RefID.LOCAL_USER] = 1;
		current = new AllocationContext { user = 0, position = 1 };
	}

	/// <summary>
	/// Moves the base context to a user's own range, so elements made afterwards are allocated in
	/// it. Used when the local user gets its allocation range.
	/// </summary>
	public void SetAllocationRange(byte user, ulong start)
	{
		if (contexts.Count > 0)
		{
			throw new InvalidOperationException("Cannot change the allocation range inside an allocation block");
		}
		nextFree[user] = Math.Max(nextFree[user], start);
		current = new AllocationContext { user = user, position = nextFree[user] };
	}

	/// <summary>
	/// The ID the next allocation in the current context returns.
	/// </summary>
	public RefID PeekID()
	{
		return new RefID(current.position, current.user);
	}

	public RefID AllocateID()
	{
		RefID id = new RefID(current.position, current.user);
		current.position++;
		if (current.position > nextFree[current.user])
		{
			nextFree[current.user] = current.position;
		}
		return id;
	}

	/// <summary>
	/// Allocations until the matching <see cref="AllocationBlockEnd"/> continue from the given ID,
	/// so an element added under a known key gets that key as its own RefID.
	/// </summary>
	public void AllocationBlockBegin(in RefID start)
	{
		contexts.Push(current);
		start.ExtractIDs(out var position, out var user);
		current = new AllocationContext { user = user, position = position };
	}

	public void AllocationBlockEnd()
	{
		current = contexts.Pop();
		current.position = Math.Max(current.position, nextFree[current.user]);
	}

	/// <summary>
	/// Allocations until the matching <see cref="LocalAllocationBlockEnd"/> come from this machine's
	/// local range; elements with such IDs are never synchronized.
	/// </summary>
	public void LocalAllocationBlockBegin()
	{
		AllocationBlockBegin(new RefID(nextFree[RefID.LOCAL_USER], RefID.LOCAL_USER));
	}

	public void LocalAllocationBlockEnd()
	{
		AllocationBlockEnd();
	}

	public void RegisterReference(IWorldElement element)
	{
		if (element.ReferenceID == RefID.Null)
		{
			throw new ArgumentException("Cannot register an element without a RefID: " + element);
		}
		if (objects.TryGetValue(element.ReferenceID, out var existing) && existing != element)
		{
			throw new InvalidOperationException($"RefID {element.ReferenceID} is already taken by {existing.GetType().Name}, cannot register {element.GetType().Name}");
		}
		objects[element.ReferenceID] = element;
	}

	/// <summary>
	/// Only removes the entry when it still belongs to this element.
	/// </summary>
	public void UnregisterReference(IWorldElement element)
	{
		if (objects.TryGetValue(element.ReferenceID, out var existing) && existing == element)
		{
			objects.Remove(element.ReferenceID);
		}
	}

	public IWorldElement GetObjectOrNull(in RefID id)
	{
		if (id == RefID.Null)
		{
			return null;
		}
		objects.TryGetValue(id, out var element);
		return element;
	}

	public IWorldElement GetObjectOrThrow(in RefID id)
	{
		return GetObjectOrNull(in id) ?? throw new KeyNotFoundException("No element with RefID " + id);
	}
}
