/*
 * Immutable value carrying a spawn position, rotation and uniform scale, all set through the
 * constructor.
 */
using Elements.Core;

namespace FenrefenEngine;

public readonly struct SpawnPoint
{
	public readonly float3 position;

	public readonly floatQ rotation;

	public readonly float scale;

	public SpawnPoint(float3 position, floatQ rotation, float scale)
	{
		this.position = position;
		this.rotation = rotation;
		this.scale = scale;
	}
}
