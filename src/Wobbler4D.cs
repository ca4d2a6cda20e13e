/*
 * Drives a float4 field each update from Scale while the drive is linked, with Offset, Speed,
 * Magnitude and Seed as its parameters. Writes made to the driven field are captured into Offset.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category("Transform/Drivers")]
public partial class Wobbler4D : Component
{
	[OldName("_target")]
	public readonly FieldDrive<float4> Target;

	[OldName("_baseValue")]
	public readonly Sync<float4> Offset;

	[OldName("_speed")]
	protected readonly Sync<float4> Speed;

	[OldName("_magnitude")]
	protected readonly Sync<float4> Magnitude;

	[OldName("_seed")]
	protected readonly Sync<float4> Seed;

	protected override void OnAwake()
	{
		Target.SetupValueSetHook(OnFieldSet);
	}

	private void OnFieldSet(IField<float4> field, float4 value)
	{
		// The written value becomes the new Offset, and the field holds it until the next update
		// replaces it with Scale.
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
