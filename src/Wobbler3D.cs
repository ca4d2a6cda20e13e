/*
 * Drives a float3 field, such as a slot's scale, with Scale every update while the link is valid;
 * an outside write to that field becomes the new Offset and is passed through.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.Wobbler", null)]
[Category(new string[] { "Transform/Drivers" })]
public partial class Wobbler3D : Component
{
	[OldName("_target")]
	public readonly FieldDrive<float3> Target;

	[OldName("_baseValue")]
	[OldName("_baseSize")]
	public readonly Sync<float3> Offset;

	[OldName("_speed")]
	protected readonly Sync<float3> Speed;

	[OldName("_magnitude")]
	protected readonly Sync<float3> Magnitude;

	[OldName("_seed")]
	protected readonly Sync<float3> Seed;

	// Takes the slot's current scale as the offset before driving that slot's scale field, so that
	// scale is kept as the base value.
	public Slot TargetSlot
	{
		set
		{
			Offset.Value = value.Scale_Field.Value;
			Target.Target = value.Scale_Field;
		}
	}

	protected override void OnAwake()
	{
		Target.SetupValueSetHook(OnFieldSet);
	}

	private void OnFieldSet(IField<float3> field, float3 value)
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
