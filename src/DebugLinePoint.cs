/*
 * Each update draws a green line between the two synced points and, for each listed point, a red
 * sphere on it, a magenta sphere at its closest point on the line, and a yellow line joining them.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugLinePoint : Component
{
	public readonly Sync<float3> LinePoint0;

	public readonly Sync<float3> LinePoint1;

	public readonly SyncFieldList<float3> Points;

	protected override void OnAwake()
	{
		base.OnAwake();
		LinePoint0.Value = float3.Zero;
		LinePoint1.Value = float3.Up;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		Debug.Line(LinePoint0, LinePoint1, colorX.Green);
		foreach (float3 point in Points)
		{
			float3 pointValue = point;
			Debug.Sphere(pointValue, 0.01f, colorX.Red, 2);
			// Copied into locals because ClosestPointOnLine takes ref arguments.
			float3 linePoint = LinePoint0;
			float3 linePoint2 = LinePoint1;
			float3 closest = MathX.ClosestPointOnLine(ref linePoint, ref linePoint2, ref pointValue);
			Debug.Sphere(closest, 0.01f, colorX.Magenta, 2);
			Debug.Line(pointValue, closest, colorX.Yellow);
		}
	}
}
