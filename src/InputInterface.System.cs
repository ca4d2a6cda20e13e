using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The input interface's view of the host system and the tracking space: the clipboard and files
/// dropped on the window (when the platform provides them), displays, touch and mouse pointers,
/// tracked body nodes, and the user's tracking offset.
/// </summary>
public partial class InputInterface
{
	private readonly Dictionary<int, Display> _displays = new Dictionary<int, Display>();

	private readonly List<Pointer> _pointers = new List<Pointer>();

	private float3 _customTrackingOffset;

	/// <summary>
	/// The system clipboard, set by the platform that has one; null on a headless host.
	/// </summary>
	public IClipboardInterface Clipboard { get; set; }

	public bool IsClipboardSupported => Clipboard != null;

	/// <summary>
	/// Files dropped on the window, with the window point they were dropped at.
	/// </summary>
	public event Action<List<string>, float2> FilesDropped;

	/// <summary>
	/// The previous and the new global tracking offset.
	/// </summary>
	public event Action<float3, float3> GlobalTrackingOffsetChanged;

	/// <summary>
	/// Whether the user plays seated (the tracking space is raised to standing height).
	/// </summary>
	public bool SeatedMode { get; set; }

	public float3 GlobalTrackingOffset => _customTrackingOffset;

	/// <summary>
	/// An offset of the tracking space the user's avatar asks for; a change is reported to the
	/// tracking offset listeners.
	/// </summary>
	public float3 CustomTrackingOffset
	{
		get
		{
			return _customTrackingOffset;
		}
		set
		{
			if (_customTrackingOffset == value)
			{
				return;
			}
			float3 previous = GlobalTrackingOffset;
			_customTrackingOffset = value;
			GlobalTrackingOffsetChanged?.Invoke(previous, GlobalTrackingOffset);
		}
	}

	public IReadOnlyList<Pointer> Pointers => _pointers;

	/// <summary>
	/// Reports files dropped on the window (the platform's window calls this).
	/// </summary>
	public void DropFiles(List<string> files, float2 point)
	{
		FilesDropped?.Invoke(files, point);
	}

	public void RegisterDisplay(Display display)
	{
		_displays[display.DisplayIndex] = display;
	}

	/// <summary>
	/// The display of that system index; throws when there is none.
	/// </summary>
	public Display GetDisplay(int index)
	{
		if (!_displays.TryGetValue(index, out Display display))
		{
			throw new KeyNotFoundException($"No display with index {index}");
		}
		return display;
	}

	public Display TryGetDisplay(int index)
	{
		_displays.TryGetValue(index, out Display display);
		return display;
	}

	public void RegisterPointer(Pointer pointer)
	{
		if (!_pointers.Contains(pointer))
		{
			_pointers.Add(pointer);
		}
	}

	public void UnregisterPointer(Pointer pointer)
	{
		_pointers.Remove(pointer);
	}

	/// <summary>
	/// The tracked device standing for that body node: a tracking one before one that isn't, then
	/// the highest priority. A node no device maps to gets a device of its own that doesn't track,
	/// as its callers read the device without checking for none.
	/// </summary>
	public ITrackedDevice GetBodyNode(BodyNode node)
	{
		ITrackedDevice best = null;
		foreach (IInputDevice device in _inputDevices)
		{
			if (device is not ITrackedDevice tracked || tracked.CorrespondingBodyNode != node)
			{
				continue;
			}
			if (best == null || (tracked.IsTracking && !best.IsTracking) || (tracked.IsTracking == best.IsTracking && tracked.Priority > best.Priority))
			{
				best = tracked;
			}
		}
		if (best == null)
		{
			TrackedObject placeholder = CreateDevice<TrackedObject>(node.ToString());
			placeholder.CorrespondingBodyNode = node;
			best = placeholder;
		}
		return best;
	}
}
