using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A haptic point on a arm: its side, how far along the arm (0 at the top, 1 at the end)
/// and the angle around it.
/// </summary>
public class ArmHapticPosition : HapticPointPosition, ILimbHapticPosition
{
	public Chirality Side { get; private set; }

	public float PositionAlong { get; private set; }

	public float AngleAround { get; private set; }

	public ArmHapticPosition(Chirality side, float positionAlong, float angleAround)
	{
		Side = side;
		PositionAlong = positionAlong;
		AngleAround = angleAround;
	}

	public override string ToString() => $"Arm {Side}, Along: {PositionAlong}, Around: {AngleAround}";
}
