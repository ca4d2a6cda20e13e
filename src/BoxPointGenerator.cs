using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Point Generators" })]
public partial class BoxPointGenerator : Component, IPointGenerator
{
	// Synced setting, returned at index 3 by GetSyncMember.
	public Sync<float3> Size;

	// Synced setting, returned at index 4 by GetSyncMember.
	public Sync<bool> Shell;

	/// <summary>
	/// A random point of the box of Size around the slot, spread evenly through its volume (over
	/// its surface with Shell), in the given space (the world root without one).
	/// </summary>
	public float3 GeneratePoint(Slot space = null) => this.GeneratePoint(Sample, space);

	// The same seed gives the same points.
	public void GeneratePoints(float3[] points, int offset, int count, Slot space = null, int? seed = null) => this.GeneratePoints(Sample, points, offset, count, space, seed);

	private float3 Sample(System.Func<float> next)
	{
		float3 half = Size.Value * 0.5f;
		float3 p = new float3(next() * 2f - 1f, next() * 2f - 1f, next() * 2f - 1f) * half;
		if (Shell.Value)
		{
			// Pushed onto a face, each pair of faces as likely as its area.
			float xy = half.x * half.y, yz = half.y * half.z, xz = half.x * half.z;
			float pick = next() * (xy + yz + xz);
			float side = next() < 0.5f ? -1f : 1f;
			p = pick < xy ? new float3(p.x, p.y, half.z * side) : (pick < xy + yz ? new float3(half.x * side, p.y, p.z) : new float3(p.x, half.y * side, p.z));
		}
		return p;
	}
}
