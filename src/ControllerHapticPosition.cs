using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The haptic point of a hand controller.
/// </summary>
public class ControllerHapticPosition : HapticPointPosition
{
	public Chirality Side { get; private set; }

	public ControllerHapticPosition(Chirality side)
	{
		Side = side;
	}

	public override string ToString() => $"Controller {Side}";
}
