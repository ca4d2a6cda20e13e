using Elements.Core;

namespace FenrefenEngine;

public partial class Wobbler4D
{
	/// <summary>
	/// Noise of each component along world time scaled by its Speed and shifted by its Seed, so the
	/// components and instances drift apart, then scaled by Magnitude.
	/// </summary>
	public float4 Wobble
	{
		get
		{
			float time = Time.WorldTimeFloat;
			return new float4(MathX.SimplexNoise(time * Speed.Value.x + Seed.Value.x), MathX.SimplexNoise(time * Speed.Value.y + Seed.Value.y), MathX.SimplexNoise(time * Speed.Value.z + Seed.Value.z), MathX.SimplexNoise(time * Speed.Value.w + Seed.Value.w)) * Magnitude.Value;
		}
	}

	public float4 Scale
	{
		get
		{
			return Wobble + Offset.Value;
		}
		set
		{
			// Offset is picked so that Scale reads back exactly value at this moment.
			Offset.Value = value - Wobble;
		}
	}

	protected override void OnAttach()
	{
		// The seed of each component is picked only on attach and kept in a synced field.
		Seed.Value = new float4(RandomX.Range(-1024, 1024), RandomX.Range(-1024, 1024), RandomX.Range(-1024, 1024), RandomX.Range(-1024, 1024));
	}
}
