/*
 * Drives a float2 field from one float, mapping SourceMin–SourceMax onto TargetMin–TargetMax;
 * writes to the driven field can flow back into the source.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class LinearMapper2D : Component
{
	public readonly RelayRef<IValue<float>> Source;

	public readonly FieldDrive<float2> Target;

	public readonly Sync<float> SourceMin;

	public readonly Sync<float> SourceMax;

	public readonly Sync<float2> TargetMin;

	public readonly Sync<float2> TargetMax;

	public readonly Sync<bool> AllowReverseMapping;

	public readonly Sync<bool> Clamp;

	protected override void OnAwake()
	{
		SourceMin.Value = 0f;
		SourceMax.Value = 1f;
		TargetMin.Value = float2.Zero;
		TargetMax.Value = float2.One;
		AllowReverseMapping.Value = true;
		Clamp.Value = true;
		// Writes to the driven field reach this hook, which turns the written vector into one
		// factor against TargetMin and TargetMax and sets Source from it; the field itself is not
		// set here.
		Target.SetupValueSetHook(delegate(IField<float2> field, float2 value)
		{
			if (AllowReverseMapping.Value && Source.Target != null)
			{
				float2 minimum = TargetMin.Value;
				float2 maximum = TargetMax.Value;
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
		// Example: SourceMin 0, SourceMax 10 and a source of 15 give 1.5, which is clamped to 1
		// and so yields TargetMax; a missing source reads as 0.
		float lerp = MathX.InverseLerp(SourceMin.Value, SourceMax.Value, sourceValue);
		if (Clamp.Value)
		{
			lerp = MathX.Clamp01(lerp);
		}
		IField<float2> field = Target.Target;
		float2 minimum = TargetMin.Value;
		float2 maximum = TargetMax.Value;
		field.Value = MathX.LerpUnclamped(in minimum, in maximum, lerp);
	}
}
