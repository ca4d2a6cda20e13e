using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A spatial variable over a box of the given size centred on its slot.
/// </summary>
public abstract class BoxSpatialVariable<T> : SpatialVariableBase<T>
{
	public readonly Sync<float3> Size;

	protected override BoundingBox LocalBounds => BoundingBox.CenterSize(float3.Zero, Size.Value);

	protected override float LocalSize => MathX.MinComponent(Size.Value) * 0.5f;

	protected override void OnAwake()
	{
		base.OnAwake();
		Size.Value = float3.One;
	}

	protected override float LocalDepth(in float3 localPoint)
	{
		float3 half = Size.Value * 0.5f;
		return MathX.Min(half.x - MathX.Abs(localPoint.x), MathX.Min(half.y - MathX.Abs(localPoint.y), half.z - MathX.Abs(localPoint.z)));
	}

	protected override T SampleLocal(in float3 localPoint) => Sample(localPoint, localPoint / (Size.Value * 0.5f));

	/// <summary>
	/// The value at a point, given in local units and scaled to -1..1 across the box.
	/// </summary>
	protected abstract T Sample(in float3 localPoint, in float3 unitScaledPoint);
}
