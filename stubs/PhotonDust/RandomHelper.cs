// Helpers for the random draws the particle simulation makes (part of the PhotonDust replacement).
using System;
using Elements.Core;

namespace PhotonDust;

internal static class RandomHelper
{
	public static float Range(this Random random, float min, float max) => min + (max - min) * random.NextSingle();

	public static float3 Range(this Random random, in float3 min, in float3 max)
	{
		return new float3(random.Range(min.x, max.x), random.Range(min.y, max.y), random.Range(min.z, max.z));
	}

	/// <summary>A direction with every direction equally likely.</summary>
	public static float3 UnitVector(this Random random)
	{
		float z = random.Range(-1f, 1f);
		float angle = random.NextSingle() * MathF.PI * 2f;
		float r = MathF.Sqrt(MathF.Max(0f, 1f - z * z));
		return new float3(r * MathF.Cos(angle), r * MathF.Sin(angle), z);
	}

	/// <summary>A point evenly spread through the unit ball.</summary>
	public static float3 InsideUnitSphere(this Random random) => random.UnitVector() * MathF.Cbrt(random.NextSingle());

	/// <summary>The direction blended toward a random one by weight (0 keeps it, 1 is fully random).</summary>
	public static float3 BlendRandom(this Random random, in float3 direction, float weight)
	{
		float3 d = direction.Normalized;
		if (weight <= 0f && d != float3.Zero)
		{
			return d;
		}
		float3 blended = (d * (1f - MathX.Clamp01(weight)) + random.UnitVector() * MathX.Clamp01(weight)).Normalized;
		return blended == float3.Zero ? random.UnitVector() : blended;
	}

	/// <summary>A whole count whose mean is the given expected number.</summary>
	public static int Count(this Random random, float expected)
	{
		if (!(expected > 0f))
		{
			return 0;
		}
		int whole = (int)expected;
		return whole + (random.NextSingle() < expected - whole ? 1 : 0);
	}
}
