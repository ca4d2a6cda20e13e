// Stands in for the physics engine (BepuPhysics): the two collidables a contact manifold is between.
using BepuPhysics.Collidables;

namespace BepuPhysics.CollisionDetection;

public struct CollidablePair
{
	public CollidableReference A;

	public CollidableReference B;

	public CollidablePair(CollidableReference a, CollidableReference b)
	{
		A = a;
		B = b;
	}

	public override string ToString() => $"<{A}, {B}>";
}
