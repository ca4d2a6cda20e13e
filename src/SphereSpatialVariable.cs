using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A spatial variable over a sphere of the given radius centred on its slot.
/// </summary>
public abstract class SphereSpatialVariable<T> : SpatialVariableBase<T>
{
	public readonly Sync<float> Radius;

	protected override BoundingBox LocalBounds => BoundingBox.CenterRadius(float3.Zero, Radius.Value);

	protected override float LocalSize => Radius.Value;

	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = 1f;
	}

	protected override float LocalDepth(in float3 localPoint) => Radius.Value - localPoint.Magnitude;

	protected override T SampleLocal(in float3 localPoint) => Sample(localPoint, Radius.Value > 0f ? localPoint / Radius.Value : float3.Zero);

	/// <summary>
	/// The value at a point, given in local units and scaled so the sphere's surface is at 1.
	/// </summary>
	protected abstract T Sample(in float3 localPoint, in float3 unitScaledPoint);
}
