using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Handles processing displays for the input interface into <see cref="Display"/>'s.
/// </summary>
/// <seealso cref="Display"/>
/// <seealso cref="InputInterface.CurrentDisplay"/>
public class DisplayManager
{
	/// <summary>
	/// Keyed by the reported display index; entries are only ever added, so a display that stops
	/// being reported keeps its last properties.
	/// </summary>
	private Dictionary<int, Display> _displays = new Dictionary<int, Display>();

	/// <summary>
	/// The input interface associated with this display manager.
	/// </summary>
	public InputInterface Input { get; private set; }

	/// <summary>
	/// Creates a new instance for the given input interface.
	/// </summary>
	/// <param name="input">The input interface to associate with this display manager.</param>
	public DisplayManager(InputInterface input)
	{
		this.Input = input;
	}

	/// <summary>
	/// Updates the known displays.
	/// </summary>
	/// <param name="displays">The list of current display states to process.</param>
	/// <param name="deltaTime">The time that has passed since the last tick in seconds.</param>
	public void Update(List<DisplayState> displays, float deltaTime)
	{
		if (displays == null)
			return;

		// We don't remove displays that are gone here.
		foreach (var state in displays)
		{
			bool detectedNew = false;
			// A new index is registered with the input interface once, before its first properties
			// are set, and every later update reuses the same instance.
			if (!_displays.TryGetValue(state.displayIndex, out var display))
			{
				display = new Display(state.displayIndex);
				Input.RegisterDisplay(display);
				_displays.Add(state.displayIndex, display);
				detectedNew = true;
			}

			display.UpdateProperties(
				state.monitorHandle,
				state.resolution,
				state.refreshRate,
				state.orientation,
				state.dpi,
				state.offset,
				state.isPrimary);

			// Logged after the properties are applied so the message shows the display's real
			// values rather than defaults.
			if (detectedNew)
			{
				UniLog.Log($"Display detected: {display}");
			}
		}
	}
}
