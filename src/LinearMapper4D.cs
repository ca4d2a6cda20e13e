/*
 * Maps one float onto a float4 field, placing it between TargetMin and TargetMax in proportion to
 * its place between SourceMin and SourceMax; reverse mapping is on by default.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class LinearMapper4D : Component
{
	public readonly RelayRef<IValue<float>> Source;

	public readonly FieldDrive<float4> Target;

	public readonly Sync<float> SourceMin;

	public readonly Sync<float> SourceMax;

	public readonly Sync<float4> TargetMin;

	public readonly Sync<float4> TargetMax;

	public readonly Sync<bool> AllowReverseMapping;

	public readonly Sync<bool> Clamp;

	protected override void OnAwake()
	{
		SourceMin.Value = 0f;
		SourceMax.Value = 1f;
		TargetMin.Value = float4.Zero;
		TargetMax.Value = float4.One;
		AllowReverseMapping.Value = true;
		Clamp.Value = true;
		// Without a source, or with reverse mapping off, writes to the driven field leave Source
		// alone; otherwise the written value is turned into a factor and Source is set from it.
		Target.SetupValueSetHook(delegate(IField<float4> field, float4 value)
		{
			if (AllowReverseMapping.Value && Source.Target != null)
			{
				float4 minimum = TargetMin.Value;
				float4 maximum = TargetMax.Value;
				float lerp = MathX.LineInverseLerp(in minimum, in maximum, in value);
				if (Clamp.Value)
				{
					lerp = MathX.Clamp01(lerp);
				}
				Source.Target.Value = MathX.LerpUnclamped(SourceMin.Value, SourceMax.Value, lerp);
			}
		});
	}

	protected override void OnChanges()
	{
		if (!Target.IsLinkValid)
		{
			return;
		}
		float sourceValue = Source.Target?.Value ?? 0f;
		// Example: with SourceMin 2 and SourceMax 4, a source of 3 gives 0.5; clamping only
		// matters outside that range.
		float lerp = MathX.InverseLerp(SourceMin.Value, SourceMax.Value, sourceValue);
		if (Clamp.Value)
		{
			lerp = MathX.Clamp01(lerp);
		}
		IField<float4> field = Target.Target;
		float4 minimum = TargetMin.Value;
		float4 maximum = TargetMax.Value;
		field.Value = MathX.LerpUnclamped(in minimum, in maximum, lerp);
	}
}
