/*
 * Mesh-based collider that turns a mesh's ConvexHullData into a Bepu ConvexHull, asking the mesh
 * for that data when it is absent. When _usingScaledCopy is set, the hull's point and plane
 * buffers belong to the simulation's buffer pool and are returned there before the shape is
 * removed.
 */
using System;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuUtilities;
using BepuUtilities.Memory;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Physics/Colliders" })]
public partial class ConvexHullCollider : MeshBasedCollider<ConvexHull, ConvexHullData>
{
	private const float SCALE_TOLERANCE = 0.01f;

	private bool _usingScaledCopy;

	protected override ConvexHullData Data => base.Mesh.Asset?.ConvexHullData;

	protected override void RequestData(Mesh mesh)
	{
		mesh.RequestConvexHullData(this);
	}

	protected override void RemoveShape(TypedIndex shapeIndex, PhysicsSimulation simulation)
	{
		if (_usingScaledCopy)
		{
			// The hull is read before base.RemoveShape runs, because the buffers have to be
			// reached through the shape while its index is still registered.
			ConvexHull shape = simulation.Simulation.Shapes.GetShape<ConvexHull>(shapeIndex.Index);
			simulation.BufferPool.Return(ref shape.Points);
			simulation.BufferPool.Return(ref shape.BoundingPlanes);
		}
		base.RemoveShape(shapeIndex, simulation);
	}

	protected override void ComputeInertia(PhysicsSimulation simulation, ref float3 offset, float mass, out BodyInertia inertia)
	{
		// Inertia comes from the hull already stored in the simulation, so a shape must be
		// registered under _shapeIndex.
		simulation.Simulation.Shapes.GetShape<ConvexHull>(_shapeIndex.Index).ComputeInertia(mass, out inertia);
	}
}
