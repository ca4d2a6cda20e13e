using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A haptic point on a leg: its side, how far along the leg (0 at the top, 1 at the end)
/// and the angle around it.
/// </summary>
public class LegHapticPosition : HapticPointPosition, ILimbHapticPosition
{
	public Chirality Side { get; private set; }

	public float PositionAlong { get; private set; }

	public float AngleAround { get; private set; }

	public LegHapticPosition(Chirality side, float positionAlong, float angleAround)
	{
		Side = side;
		PositionAlong = positionAlong;
		AngleAround = angleAround;
	}

	public override string ToString() => $"Leg {Side}, Along: {PositionAlong}, Around: {AngleAround}";
}
