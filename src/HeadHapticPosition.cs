using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A haptic point on the head, by its direction from the head's centre (X right, Y up, Z
/// forward).
/// </summary>
public class HeadHapticPosition : HapticPointPosition
{
	public float3 Direction { get; private set; }

	public HeadHapticPosition(float3 direction)
	{
		Direction = direction;
	}

	public override string ToString() => $"Head {Direction}";
}
