namespace FenrefenEngine;

/// <summary>
/// A haptic point on the torso: how far up it is (0 at the hips, 1 at the neck) and the angle
/// around it in degrees (0 at the front, 90 at the right side, 180 at the back).
/// </summary>
public class TorsoHapticPosition : HapticPointPosition
{
	public float PositionAlong { get; private set; }

	public float AngleAround { get; private set; }

	public TorsoHapticPosition(float positionAlong, float angleAround)
	{
		PositionAlong = positionAlong;
		AngleAround = angleAround;
	}

	public override string ToString() => $"Torso Along: {PositionAlong}, Around: {AngleAround}";
}
