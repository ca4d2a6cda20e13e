using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Point Generators" })]
public partial class SquarePointGenerator : Component, IPointGenerator
{
	// Synced setting, returned at index 3 by GetSyncMember.
	public Sync<float2> Size;

	// Synced setting, returned at index 4 by GetSyncMember.
	public Sync<bool> Shell;

	/// <summary>
	/// A random point of the square of Size around the slot in its local XZ plane, spread evenly
	/// over its area (on its edge with Shell), in the given space (the world root without one).
	/// </summary>
	public float3 GeneratePoint(Slot space = null) => this.GeneratePoint(Sample, space);

	// The same seed gives the same points.
	public void GeneratePoints(float3[] points, int offset, int count, Slot space = null, int? seed = null) => this.GeneratePoints(Sample, points, offset, count, space, seed);

	private float3 Sample(System.Func<float> next)
	{
		float2 half = Size.Value * 0.5f;
		float2 p = new float2(next() * 2f - 1f, next() * 2f - 1f) * half;
		if (Shell.Value)
		{
			// A point of the perimeter, each side as likely as its length.
			float t = next() * (half.x + half.y);
			float side = next() < 0.5f ? -1f : 1f;
			p = t < half.x ? new float2(p.x, half.y * side) : new float2(half.x * side, p.y);
		}
		return new float3(p.x, 0f, p.y);
	}
}
