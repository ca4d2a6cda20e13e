using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Casts a ray every update from the slot along its forward direction, at most MaxDistance far,
/// and drives PointA (the start) and PointB (the hit, or the end of the ray when nothing is hit)
/// in the slot's space, as a laser beam's ends.
/// </summary>
[Category(new string[] { "Physics" })]
public class RayDriver : Component
{
	public readonly Sync<float> MaxDistance;

	public readonly FieldDrive<float3> PointA;

	public readonly FieldDrive<float3> PointB;

	/// <summary>
	/// What the ray hit at the last update on this machine (default when it hit nothing).
	/// </summary>
	public RaycastHit LastLocalHit { get; private set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		MaxDistance.Value = 1000f;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		float3 origin = Slot.GlobalPosition;
		float3 direction = Slot.Forward;
		float distance = Slot.LocalScaleToGlobal(MaxDistance.Value);
		RaycastHit? hit = PhysicsManager.IsValidRaycast(in origin, in direction, distance) ? Physics.RaycastOne(in origin, in direction, distance) : null;
		LastLocalHit = hit ?? default(RaycastHit);
		float3 end = hit?.Point ?? origin + direction * distance;
		if (PointA.IsLinkValid)
		{
			PointA.Target.Value = float3.Zero;
		}
		if (PointB.IsLinkValid)
		{
			PointB.Target.Value = Slot.GlobalPointToLocal(in end);
		}
	}
}
