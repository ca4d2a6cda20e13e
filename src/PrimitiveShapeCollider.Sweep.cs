using Elements.Core;

namespace FenrefenEngine;

public abstract partial class PrimitiveShapeCollider<TShape>
{
	/// <summary>
	/// Makes sure the collider's shape is in the simulation (sized to the slot's current scale)
	/// and returns it, with the point the swept shape starts from: origin moved by where the shape
	/// sits from the slot.
	/// </summary>
	private ref TShape PrepareSweep(in float3 origin, out float3 localOffset)
	{
		UpdateEntity();
		if (!BepuEntityAllocated)
		{
			throw new System.InvalidOperationException($"{this} has no shape in the simulation to sweep (disabled or inactive)");
		}
		ref TShape shape = ref GetShape(out float3 shapeOffset);
		localOffset = origin + Slot.GlobalRotation * (RegisteredOffset + shapeOffset);
		return ref shape;
	}
}
