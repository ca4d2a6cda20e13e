using BepuPhysics;
using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

public abstract partial class Collider<TShape>
{
	/// <summary>
	/// The shape the collider builds, added to the simulation's shape store.
	/// </summary>
	protected override void RegisterShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin)
	{
		TShape shape = CreateShape(simulation, ref offset, ref speculativeMargin, null, out BodyInertia _);
		_shapeIndex = simulation.Simulation.Shapes.Add(in shape);
	}
}
