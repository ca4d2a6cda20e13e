using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Point Generators" })]
public partial class SpherePointGenerator : Component, IPointGenerator
{
	// Synced setting, returned at index 3 by GetSyncMember.
	public Sync<float> Radius;

	// Synced setting, returned at index 4 by GetSyncMember.
	public Sync<bool> Shell;

	/// <summary>
	/// A random point of the sphere of Radius around the slot, spread evenly through its volume
	/// (over its surface with Shell), in the given space (the world root without one).
	/// </summary>
	public float3 GeneratePoint(Slot space = null) => this.GeneratePoint(Sample, space);

	// The same seed gives the same points.
	public void GeneratePoints(float3[] points, int offset, int count, Slot space = null, int? seed = null) => this.GeneratePoints(Sample, points, offset, count, space, seed);

	private float3 Sample(System.Func<float> next)
	{
		// An even direction: z even in -1..1 and an even angle around it.
		float z = next() * 2f - 1f;
		float angle = next() * MathX.PI * 2f;
		float ring = MathX.Sqrt(MathX.Max(0f, 1f - z * z));
		float3 direction = new float3(MathX.Cos(angle) * ring, MathX.Sin(angle) * ring, z);
		// The cube root keeps the density even through the volume.
		return direction * (Radius.Value * (Shell.Value ? 1f : MathF.Cbrt(next())));
	}
}
