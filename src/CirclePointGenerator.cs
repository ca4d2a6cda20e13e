using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Point Generators" })]
public partial class CirclePointGenerator : Component, IPointGenerator
{
	// Synced setting, returned at index 3 by GetSyncMember.
	public Sync<float> Radius;

	// Synced setting, returned at index 4 by GetSyncMember.
	public Sync<bool> Shell;

	/// <summary>
	/// A random point of the circle of Radius around the slot in its local XZ plane, spread evenly
	/// over its area (on its edge with Shell), in the given space (the world root without one).
	/// </summary>
	public float3 GeneratePoint(Slot space = null) => this.GeneratePoint(Sample, space);

	// The same seed gives the same points.
	public void GeneratePoints(float3[] points, int offset, int count, Slot space = null, int? seed = null) => this.GeneratePoints(Sample, points, offset, count, space, seed);

	private float3 Sample(System.Func<float> next)
	{
		// The square root keeps the density even over the area instead of crowding the center.
		float distance = Radius.Value * (Shell.Value ? 1f : MathX.Sqrt(next()));
		float angle = next() * MathX.PI * 2f;
		return new float3(MathX.Cos(angle) * distance, 0f, MathX.Sin(angle) * distance);
	}
}
