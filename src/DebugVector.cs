/*
 * Holds a synced position and rotation offset, a vector, a color and a global-space flag. Awake
 * sets an identity rotation, magenta color and a unit vector along Z.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugVector : Component
{
	public readonly Sync<float3> PositionOffset;

	public readonly Sync<floatQ> RotationOffset;

	public readonly Sync<float3> Vector;

	public readonly Sync<colorX> Color;

	public readonly Sync<bool> UseGlobalSpace;

	protected override void OnAwake()
	{
		RotationOffset.Value = floatQ.Identity;
		Color.Value = colorX.Magenta;
		Vector.Value = new float3(0f, 0f, 1f);
	}
}
