using System;
using System.Numerics;
using BepuPhysics;
using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

public partial class ConvexHullCollider
{
	/// <summary>
	/// The mesh's hull as it is when the slot's scale is about one; otherwise a copy built from the
	/// scaled points. The shape sits at the hull's centre.
	/// </summary>
	protected override void CreateMeshShape(PhysicsSimulation simulation, out ConvexHullData data, out ConvexHull shape, out int version, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia)
	{
		data = Data;
		data.GetData(out ConvexHullBepuData hull, out version);
		float3 scale = float3.One;
		ProcessColliderSize(ref scale);
		offset += hull.center * scale;
		_usingScaledCopy = !MathX.Approximately(scale, float3.One, SCALE_TOLERANCE);
		if (_usingScaledCopy)
		{
			Vector3[] points = new Vector3[hull.convexHull.PointCount];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = hull.convexHull.Points[i] * (Vector3)scale;
			}
			shape = new ConvexHull(points, simulation.BufferPool, out Vector3 _);
		}
		else
		{
			shape = hull.convexHull;
		}
		if (mass.HasValue)
		{
			shape.ComputeInertia(mass.Value, out inertia);
		}
		else
		{
			inertia = default(BodyInertia);
		}
	}
}
