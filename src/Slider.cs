using Elements.Core;

namespace FenrefenEngine;

public partial class Slider
{
	/// <summary>
	/// Where the slider goes (in its parent's space) to keep its grab offset to the reference, kept
	/// within Range of Origin on each axis. With snap it then goes onto a step of SnapIncrement from
	/// Origin (when set) and to the nearest snap position within that position's MaxDistance.
	/// </summary>
	private float3 ComputeNewPosition(Slot reference, bool snap = false)
	{
		float3 global = reference.GlobalPosition - (Slot.LocalPointToGlobal(posOffset.Value) - Slot.GlobalPosition);
		float3 origin = Origin.Value;
		float3 position = (Slot.Parent.GlobalPointToLocal(in global) - origin).Clamp(-Range.Value, Range.Value) + origin;
		if (!snap)
		{
			return position;
		}
		if (SnapIncrement.Value > 0f)
		{
			position = ((position - origin) / SnapIncrement.Value).Round() * SnapIncrement.Value + origin;
		}
		float nearest = float.MaxValue;
		float3 snapped = position;
		foreach (SnapPosition snapPosition in SnapPositions)
		{
			float distance = position.Distance(snapPosition.Position.Value);
			if (distance <= snapPosition.MaxDistance.Value && distance < nearest)
			{
				nearest = distance;
				snapped = snapPosition.Position.Value;
			}
		}
		return snapped;
	}
}
