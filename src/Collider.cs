/*
 * Generic base for colliders of one shape type: subclasses create and remove the shape, and
 * unregistering removes either the stored shape or, when it is wrapped in a compound, the compound
 * first and then its first child.
 */
using System;
using System.Runtime.CompilerServices;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuPhysics.CollisionDetection;
using BepuUtilities.Memory;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public abstract partial class Collider<TShape> : Collider where TShape : unmanaged, IShape
{
	protected abstract TShape CreateShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia);

	protected abstract void RemoveShape(TypedIndex shapeIndex, PhysicsSimulation simulation);

	protected override void UnregisterShape(PhysicsSimulation simulation)
	{
		if (_shapeIndex.Type == 6)
		{
			Compound shape = simulation.Simulation.Shapes.GetShape<Compound>(_shapeIndex.Index);
			// The child index must be read before the compound is disposed, because its child list
			// is freed with it.
			TypedIndex arg = shape.Children[0].ShapeIndex;
			simulation.Simulation.Shapes.RemoveAndDispose(_shapeIndex, simulation.BufferPool);
			RemoveShape(arg, simulation);
		}
		else
		{
			RemoveShape(_shapeIndex, simulation);
		}
		// Clearing the index keeps a later call from removing the same shape twice.
		_shapeIndex = default(TypedIndex);
	}

	public override string ToString()
	{
		return $"Offset: {Offset.Value}, " + base.ToString();
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}
}
