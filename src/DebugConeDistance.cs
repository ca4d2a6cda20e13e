/*
 * Each update, draws a half-transparent green cone at the slot's global pose. Every listed point
 * is then linked by a yellow line to its closest point on the cone's surface, marked in magenta.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugConeDistance : Component
{
	public readonly Sync<float> Height;

	public readonly Sync<float> Radius;

	public readonly SyncFieldList<float3> Points;

	protected override void OnAwake()
	{
		base.OnAwake();
		Height.Value = 0.5f;
		Radius.Value = 0.5f;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		Debug.Cone(Slot.GlobalPosition, Height, Radius, colorX.Green.SetA(0.5f), Slot.GlobalRotation);
		foreach (float3 point in Points)
		{
			float3 closest = MathX.ClosestPointOnConeSurface(Slot.GlobalPosition, Slot.GlobalRotation, Height, Radius, point, out var isInside);
			// Points outside the cone get a small red marker, and points inside get a larger cyan
			// one.
			if (!isInside)
			{
				Debug.Sphere(in point, 0.01f, colorX.Red);
			}
			else
			{
				Debug.Sphere(in point, 0.05f, colorX.Cyan);
			}
			Debug.Sphere(in closest, 0.01f, colorX.Magenta);
			Debug.Line(in point, in closest, colorX.Yellow);
		}
	}
}
