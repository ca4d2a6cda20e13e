using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A display attached to the system.
/// Includes primary and secondary monitors being recognized by the OS.
/// </summary>
public class Display : InputDevice
{
	/// <summary>
	/// Index of the display in the system.
	/// </summary>
	public int DisplayIndex { get; private set; }
	/// <summary>
	/// OS-specific display handle for this display.
	/// </summary>
	public ulong DisplayHandle { get; private set; }
	/// <summary>
	/// Current display resolution.
	/// </summary>
	public int2 Resolution { get; private set; }
	/// <summary>
	/// Current refresh rate (Hz).
	/// </summary>
	public double RefreshRate { get; private set; }
	/// <summary>
	/// Current display orientation.
	/// </summary>
	public RectOrientation Orientation { get; private set; }
	/// <summary>
	/// Current display DPI (X,Y)
	/// </summary>
	public float2 DPI { get; private set; }
	/// <summary>
	/// Offset of the display from the topleft corner of the "desktop".
	/// When there are more than one monitor, they are positioned relative to it.
	/// The display coordinates are in the format where (0,0) is the topleft corner of the display.
	/// The Y axis starts on top and goes down.
	/// </summary>
	public int2 Offset { get; private set; }
	/// <summary>
	/// True, when this is primary monitor of the OS.
	/// </summary>
	/// <remarks>
	/// Even when this is primary display of the OS,
	/// it may not be the display used to initialize the graphics initialization in the Renderite.
	/// </remarks>
	public bool IsPrimary { get; private set; }
	/// <summary>
	/// Full screen rectangle spanned by the display.
	/// </summary>
	public IntRect Rect => new IntRect(Offset, Resolution);

	/// <summary>
	/// Only the index is set here; the other properties stay at their defaults until
	/// UpdateProperties is called.
	/// </summary>
	public Display(int index)
	{
		DisplayIndex = index;
	}

	/// <summary>
	/// All properties are replaced together, so callers must pass the full current state each time.
	/// </summary>
	public void UpdateProperties(ulong handle, in int2 resolution, double refreshRate,
		RectOrientation orientation, in float2 dpi, in int2 offset, bool primary)
	{
		DisplayHandle = handle;
		Resolution = resolution;
		RefreshRate = refreshRate;
		Orientation = orientation;
		DPI = dpi;
		Offset = offset;
		IsPrimary = primary;
	}

	/// <summary>
	/// The handle is printed in hex and the refresh rate with two decimals, for example "Rate:
	/// 59.94 Hz".
	/// </summary>
	public override string ToString()
	{
		return $"Display {DisplayIndex} (0x{DisplayHandle:X}), Resolution: {Resolution}, Rate: {RefreshRate:F2} Hz, " +
			$"Orientation: {Orientation}, DPI: {DPI:F1}, " +
			$" Offset: {Offset}, Primary: {IsPrimary}";
	}
}
