/*
 * Holds a synced direction and radius with no behaviour of its own; awake sets them to forward and
 * 0.05.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugSphereRaycast : Component
{
	public readonly Sync<float3> Direction;

	public readonly Sync<float> Radius;

	protected override void OnAwake()
	{
		base.OnAwake();
		Direction.Value = float3.Forward;
		Radius.Value = 0.05f;
	}
}
