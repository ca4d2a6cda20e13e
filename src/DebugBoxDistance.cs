/*
 * Each update, draws a half-transparent green box at the slot's global pose. For each listed
 * point, it marks the point and its closest point on that box, and joins the two with a line.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugBoxDistance : Component
{
	public readonly Sync<float3> Size;

	public readonly SyncFieldList<float3> Points;

	protected override void OnAwake()
	{
		base.OnAwake();
		Size.Value = new float3(1f, 0.5f, 0.25f);
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		Debug.Box(Slot.GlobalPosition, Size, colorX.Green.SetA(0.5f), Slot.GlobalRotation);
		foreach (float3 point in Points)
		{
			// The box is centered on the slot's global position and turned by its global rotation,
			// so it matches the drawn box.
			float3 closestPoint = MathX.ClosestPointOnBox(point, Slot.GlobalPosition, Slot.GlobalRotation, Size);
			Debug.Sphere(in point, 0.05f, colorX.Cyan);
			Debug.Sphere(in closestPoint, 0.01f, colorX.Magenta);
			Debug.Line(in point, in closestPoint, colorX.Yellow);
		}
	}
}
