/*
 * Adds simplex noise, sampled along world time, to an offset and drives a float field with the sum
 * every update. The value-set hook turns outside writes to the driven field into the new offset,
 * so the wobble carries on around whatever value was set.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class Wobbler1D : Component
{
	[OldName("_target")]
	public readonly FieldDrive<float> Target;

	[OldName("_baseValue")]
	public readonly Sync<float> Offset;

	[OldName("_speed")]
	protected readonly Sync<float> Speed;

	[OldName("_magnitude")]
	protected readonly Sync<float> Magnitude;

	[OldName("_seed")]
	protected readonly Sync<float> Seed;

	public float Wobble => MathX.SimplexNoise(Time.WorldTimeFloat * (float)Speed + (float)Seed) * (float)Magnitude;

	public float Scale
	{
		get
		{
			return Wobble + (float)Offset;
		}
		set
		{
			// Solves for the offset so that the current output equals the assigned value.
			Offset.Value = value - Wobble;
		}
	}

	protected override void OnAwake()
	{
		Target.SetupValueSetHook(OnFieldSet);
	}

	protected override void OnAttach()
	{
		// Each newly attached wobbler gets a random seed so separate instances sample different
		// stretches of noise.
		Seed.Value = RandomX.Range(-1024, 1024);
	}

	private void OnFieldSet(IField<float> field, float value)
	{
		Offset.Value = value;
		Target.Target.Value = value;
	}

	protected override void OnCommonUpdate()
	{
		if (Target.IsLinkValid)
		{
			Target.Target.Value = Scale;
		}
	}
}
