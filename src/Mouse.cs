/*
 * Mouse input device with five button states, desktop and window positions, movement and scroll
 * deltas, and a Pointer that mirrors it as pointer id 0 of type Mouse.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class Mouse : InputDevice
{
	public Pointer Pointer { get; private set; } = new Pointer(0, PointerType.Mouse);

	public readonly Digital LeftButton;
	public readonly Digital RightButton;
	public readonly Digital MiddleButton;
	public readonly Digital MouseButton4;
	public readonly Digital MouseButton5;

	public readonly Analog2D DesktopPosition;

	public readonly Analog2D WindowPosition;

	[Analog2DQuantization(-250f, 250f, 20)]
	public readonly Analog2D DirectDelta;

	[AnalogQuantization(-100f, 100f, 18)]
	public readonly Analog2D ScrollWheelDelta;

	[AnalogQuantization(-1f, 1f, 16)]
	public readonly Analog2D NormalizedScrollWheelDelta;

	/// <summary>
	/// Returns null for any button value not listed, so callers must check the result before use.
	/// </summary>
	public Digital this[MouseButton button] => button switch
	{
		MouseButton.Left    => LeftButton,
		MouseButton.Right   => RightButton,
		MouseButton.Middle  => MiddleButton,
		MouseButton.Button4 => MouseButton4,
		MouseButton.Button5 => MouseButton5,
		_                   => null
	};

	public bool AnyButtonPressed => LeftButton.Pressed || RightButton.Pressed || MiddleButton.Pressed || MouseButton4.Pressed || MouseButton5.Pressed;

	private void UpdatePointer(float deltaTime)
	{
		// Feeds the window position, not the desktop position, to the pointer: left is primary,
		// right is secondary, middle is tertiary, and pressure is fixed at 1.
		Pointer.Update(WindowPosition.Value, LeftButton.Held, deltaTime, 1, RightButton.Held, MiddleButton.Held);
	}
}
