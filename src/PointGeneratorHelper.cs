using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Random points of the point generators' shapes: the shape's sampler turns random numbers in
/// 0..1 into a point of the slot's space, which goes into the given space (the world root
/// without one).
/// </summary>
internal static class PointGeneratorHelper
{
	public static float3 GeneratePoint(this Component generator, Func<Func<float>, float3> sample, Slot space)
	{
		return generator.Slot.LocalPointToSpace(sample(() => RandomX.Range(0f, 1f)), space ?? generator.World.RootSlot);
	}

	// The same seed gives the same points.
	public static void GeneratePoints(this Component generator, Func<Func<float>, float3> sample, float3[] points, int offset, int count, Slot space, int? seed)
	{
		RandomXGenerator random = new RandomXGenerator(seed);
		for (int i = offset; i < offset + count; i++)
		{
			points[i] = generator.Slot.LocalPointToSpace(sample(() => random.Range(0f, 1f)), space ?? generator.World.RootSlot);
		}
	}
}
