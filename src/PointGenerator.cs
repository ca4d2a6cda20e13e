/*
 * Returns the slot's own position in the given space, or in the world root when none is given, and
 * repeats it across the requested range.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Point Generators" })]
public partial class PointGenerator : Component, IPointGenerator
{
	public float3 GeneratePoint(Slot space = null)
	{
		Slot parent = base.Slot.Parent;
		float3 localPosition = base.Slot.LocalPosition;
		// LocalPosition is relative to the parent, so the parent does the conversion.
		return parent.LocalPointToSpace(in localPosition, space ?? base.World.RootSlot);
	}

	public void GeneratePoints(float3[] points, int offset, int count, Slot space = null, int? seed = null)
	{
		float3 point = GeneratePoint(space);
		for (int i = offset; i < offset + count; i++)
		{
			points[i] = point;
		}
	}
}
