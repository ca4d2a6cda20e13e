// Stands in for the physics engine (BepuPhysics): a body's inverse mass and inverse inertia tensor.
using System.Numerics;
using BepuUtilities;

namespace BepuPhysics;

/// <summary>
/// Zero inverse mass and tensor make a body kinematic: contacts never move it.
/// </summary>
public struct BodyInertia
{
	public Symmetric3x3 InverseInertiaTensor;

	public float InverseMass;
}

/// <summary>
/// BodyInertia for a bundle of bodies, one per Vector lane.
/// </summary>
public struct BodyInertias
{
	public Symmetric3x3Wide InverseInertiaTensor;

	public Vector<float> InverseMass;
}
