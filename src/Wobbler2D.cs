/*
 * Two-dimensional wobbler: each update writes Scale to the driven float2 field while the link is
 * valid, and a write to that field from outside is stored as the new Offset and passed through.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public partial class Wobbler2D : Component
{
	[OldName("_target")]
	public readonly FieldDrive<float2> Target;

	[OldName("_baseValue")]
	public readonly Sync<float2> Offset;

	[OldName("_speed")]
	protected readonly Sync<float2> Speed;

	[OldName("_magnitude")]
	protected readonly Sync<float2> Magnitude;

	[OldName("_seed")]
	protected readonly Sync<float2> Seed;

	protected override void OnAwake()
	{
		Target.SetupValueSetHook(OnFieldSet);
	}

	// The written value becomes Offset and is also passed through to the field.
	private void OnFieldSet(IField<float2> field, float2 value)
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
