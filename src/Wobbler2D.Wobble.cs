using Elements.Core;

namespace FenrefenEngine;

public partial class Wobbler2D
{
	/// <summary>
	/// Noise of each component along world time scaled by its Speed and shifted by its Seed, so the
	/// components and instances drift apart, then scaled by Magnitude.
	/// </summary>
	public float2 Wobble
	{
		get
		{
			float time = Time.WorldTimeFloat;
			return new float2(MathX.SimplexNoise(time * Speed.Value.x + Seed.Value.x), MathX.SimplexNoise(time * Speed.Value.y + Seed.Value.y)) * Magnitude.Value;
		}
	}

	public float2 Scale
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
		Seed.Value = new float2(RandomX.Range(-1024, 1024), RandomX.Range(-1024, 1024));
	}
}
