using System;
using System.Numerics;
using BepuPhysics;
using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

public partial class ConeCollider
{
	/// <summary>
	/// Height and Radius edits are taken once the shape is rebuilt, so they don't rebuild it again
	/// every update.
	/// </summary>
	protected override void ClearShapeChanged()
	{
		base.ClearShapeChanged();
		Height.WasChanged = false;
		Radius.WasChanged = false;
	}

	/// <summary>
	/// A cone along the slot's Y axis, centred on its half height: a hull of the apex and
	/// CONVEX_HULL_POINTS points around the base circle.
	/// </summary>
	protected override ConvexHull CreateShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia)
	{
		float3 size = new float3(Radius.Value, Height.Value, Radius.Value);
		ProcessColliderSize(ref size);
		Vector3[] points = new Vector3[CONVEX_HULL_POINTS + 1];
		for (int i = 0; i < CONVEX_HULL_POINTS; i++)
		{
			float angle = i * CONVEX_HULL_ANGLE_INCREMENT;
			points[i] = new Vector3(MathF.Cos(angle) * size.x, size.y * -0.5f, MathF.Sin(angle) * size.z);
		}
		points[CONVEX_HULL_POINTS] = new Vector3(0f, size.y * 0.5f, 0f);
		ConvexHull result = new ConvexHull(points, simulation.BufferPool, out Vector3 center);
		// The hull's points are relative to its centroid, so the shape is moved there.
		offset += (float3)center;
		speculativeMargin = MathX.Min(speculativeMargin, size.x, size.y);
		if (mass.HasValue)
		{
			result.ComputeInertia(mass.Value, out inertia);
		}
		else
		{
			inertia = default(BodyInertia);
		}
		return result;
	}
}
