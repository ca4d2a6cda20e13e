using Elements.Core;

namespace FenrefenEngine;

public partial class CurvePoint
{
	/// <summary>
	/// The global offset from the point to its left tangent's slot, which the curve's left
	/// tangent points along (towards the previous point); zero without a slot.
	/// </summary>
	public float3 LeftTangent => TangentTo(LeftTangentSource.Target);

	/// <summary>
	/// The global offset from the point to its right tangent's slot (towards the next point); zero
	/// without a slot.
	/// </summary>
	public float3 RightTangent => TangentTo(RightTangentSource.Target);

	private float3 TangentTo(Slot source)
	{
		if (source == null)
		{
			return float3.Zero;
		}
		return source.GlobalPosition - Point;
	}
}
