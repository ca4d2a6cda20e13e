// Stands in for the physics engine (BepuPhysics): the ray a hit handler is told about.
using System.Numerics;

namespace BepuPhysics.Trees;

public struct RayData
{
	public Vector3 Origin;

	public int Id;

	public Vector3 Direction;
}
