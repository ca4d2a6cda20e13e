using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public partial class PointerInteractionController
{
	/// <summary>
	/// Touches with the pointer through its own touch source (taken from the free ones on first
	/// use): the source casts from the pointer each update.
	/// </summary>
	private void UpdatePointer(Pointer pointer, float2 axisMovement)
	{
		if (!_activeTouchSources.TryGetValue(pointer, out RelayTouchSource source))
		{
			source = AllocateTouchSource();
			source.SafeTouchSource = false;
			_activeTouchSources.Add(pointer, source);
		}
		_pointerData[source].pointer = pointer;
		source.UpdateTouch();
	}

	/// <summary>
	/// The pointer on the userspace overlay: window pixels taken about the window's center and
	/// scaled so the window is one unit high.
	/// </summary>
	private float2 ComputeOverlayPoint(Pointer pointer)
	{
		int2 resolution = InputInterface.WindowResolution;
		float height = MathX.Max(1, resolution.y);
		return (pointer.Position.Value - new float2(resolution.x, resolution.y) * 0.5f) / height;
	}

	/// <summary>
	/// The ray from the user's view through the pointer's place in the window (pixels from the
	/// bottom left), for the desktop field of view.
	/// </summary>
	private void PointerToRay(Pointer pointer, out float3 origin, out float3 direction)
	{
		UserRoot root = LocalUserRoot ?? Slot.ActiveUserRoot;
		int2 resolution = InputInterface.WindowResolution;
		float2 normalized = pointer.Position.Value / new float2(MathX.Max(1, resolution.x), MathX.Max(1, resolution.y)) * 2f - float2.One;
		float tan = MathX.Tan(MathX.Deg2Rad * (root?.DesktopFOV ?? 60f) * 0.5f);
		float3 local = new float3(normalized.x * tan * InputInterface.WindowAspectRatio, normalized.y * tan, 1f).Normalized;
		origin = root?.ViewPosition ?? Slot.GlobalPosition;
		direction = (root?.ViewRotation ?? Slot.GlobalRotation) * local;
	}

	/// <summary>
	/// In userspace every pointer first touches the overlay. The ones that touch nothing there pass
	/// through to the focused world, for its controllers to use this update.
	/// </summary>
	private void ProcessUserspacePointers()
	{
		_passthroughPointers.Clear();
		HashSet<Pointer> unused = Pool.BorrowHashSet<Pointer>();
		foreach (Pointer pointer in _activeTouchSources.Keys)
		{
			unused.Add(pointer);
		}
		foreach (Pointer pointer in InputInterface.Pointers)
		{
			UpdatePointer(pointer, pointer.Position.Delta);
			unused.Remove(pointer);
			if (_activeTouchSources[pointer].CurrentTouchable == null)
			{
				_passthroughPointers.Add(new PassthroughPointer(pointer, pointer.Position.Delta));
			}
		}
		foreach (Pointer pointer in unused)
		{
			ReturnTouchSource(_activeTouchSources[pointer]);
			_activeTouchSources.Remove(pointer);
		}
		Pool.Return(ref unused);
	}
}
