using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Every point inside the sphere gives the same reference.
/// </summary>
public class SphereConstantReferenceSpatialVariable<T> : SphereSpatialVariable<T> where T : class, IWorldElement
{
	public readonly SyncRef<T> Reference;

	protected override T Sample(in float3 localPoint, in float3 unitScaledPoint) => Reference.Target;
}
