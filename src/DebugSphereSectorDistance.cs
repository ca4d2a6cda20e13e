/*
 * Holds a synced sector angle, radius and point list; awake sets the angle to 45, within its 10 to
 * 80 range, and the radius to 0.5.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugSphereSectorDistance : Component
{
	[Range(10f, 80f, "0.00")]
	public readonly Sync<float> Angle;

	public readonly Sync<float> Radius;

	public readonly SyncFieldList<float3> Points;

	protected override void OnAwake()
	{
		base.OnAwake();
		Angle.Value = 45f;
		Radius.Value = 0.5f;
	}
}
