/*
 * A curve point located at its slot's global position, with two tangent-source references.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public partial class CurvePoint : Component
{
	public readonly TransformRelayRef LeftTangentSource;

	public readonly TransformRelayRef RightTangentSource;

	public float3 Point
	{
		get
		{
			return base.Slot.GlobalPosition;
		}
		// Setting it moves the slot in world space.
		set
		{
			base.Slot.GlobalPosition = value;
		}
	}
}
