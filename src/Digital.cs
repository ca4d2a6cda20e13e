using Elements.Core;
using Renderite.Shared;
using System.Buffers;

namespace FenrefenEngine;

/// <summary>
/// Tracks one boolean input and derives press and release edges from consecutive updates.
/// </summary>
public class Digital : ControllerProperty
{
    /// <summary>
    /// True, when the button/trigger/network input/etc is held currently.
    /// </summary>
    public bool Held { get; private set; }

    /// <summary>
    /// True, when the button/trigger/network input/etc was pressed during this update.
    /// </summary>
    public bool Pressed { get; private set; }

    /// <summary>
    /// True, when the button/trigger/network input/etc was released during this update.
    /// </summary>
    public bool Released { get; private set; }

    public bool AnyState => (Pressed || Held || Released);
    public bool PressedOrHeld => (Pressed || Held);

	/// <summary>
	/// Pressed and Released are cleared first, so each one lasts a single update; calling this
	/// twice in a frame loses the edge.
	/// </summary>
	public void UpdateState(bool held)
    {
        Pressed = false;
        Released = false;

        if (!Held && held)
            Pressed = true;

        if (Held && !held)
            Released = true;

        // Held is updated last because both edge checks compare against the previous state.
        Held = held;
    }

    public override string ToString()
    {
        if (Pressed) return nameof(Pressed);
        if (Held) return nameof(Held);
        if (Released) return nameof(Released);
        return "---";
    }
}
