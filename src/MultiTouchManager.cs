/*
 * Keeps one Pointer per touch id in step with each frame's touch list. A pointer is registered
 * with the input interface when its id first appears and unregistered when the id is missing.
 */
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class MultiTouchManager
{
	public InputInterface Input { get; private set; }

	private Dictionary<int, Pointer> _pointers = new Dictionary<int, Pointer>();

	public MultiTouchManager(InputInterface input)
	{
		this.Input = input;
	}

	public void UpdateTouches(List<TouchState> touches, float deltaTime)
	{
		// Starts as every known id; ids seen this frame are removed, so the ids left over are
		// touches that have ended.
		var staleIds = Pool.BorrowHashSet<int>();

		foreach (var entry in this._pointers)
			staleIds.Add(entry.Key);

		// A null list counts as no touches, so every existing pointer is removed.
		if (touches != null)
		{
			foreach (var touch in touches)
			{
				if (!this._pointers.TryGetValue(touch.touchId, out var pointer))
				{
					pointer = new Pointer(touch.touchId, PointerType.Touch);
					this._pointers.Add(touch.touchId, pointer);
					this.Input.RegisterPointer(pointer);
				}

				float2 position = touch.position;
				pointer.Update(in position, touch.isPressing, deltaTime, touch.pressure);
				staleIds.Remove(touch.touchId);
			}
		}

		foreach (var id in staleIds)
		{
			this.Input.UnregisterPointer(this._pointers[id]);
			this._pointers.Remove(id);
		}

		Pool.Return(ref staleIds);
	}
}
