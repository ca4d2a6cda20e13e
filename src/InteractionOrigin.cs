using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Where a hand's interaction (its laser) starts and which way it points, in global space: a
/// controller's pose in VR, the view through the mouse cursor on a screen.
/// </summary>
public readonly struct InteractionOrigin
{
	public readonly float3 origin;

	public readonly float3 direction;

	public InteractionOrigin(in float3 origin, in float3 direction)
	{
		this.origin = origin;
		this.direction = direction;
	}

	public override string ToString()
	{
		return $"Origin: {origin}, Direction: {direction}";
	}
}
