/*
 * Drives a float3 field from one float by mapping the SourceMin–SourceMax range linearly onto
 * TargetMin–TargetMax, and can push writes on the driven field back into the source.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class LinearMapper3D : Component
{
	public readonly RelayRef<IValue<float>> Source;

	public readonly FieldDrive<float3> Target;

	public readonly Sync<float> SourceMin;

	public readonly Sync<float> SourceMax;

	public readonly Sync<float3> TargetMin;

	public readonly Sync<float3> TargetMax;

	public readonly Sync<bool> AllowReverseMapping;

	public readonly Sync<bool> Clamp;

	protected override void OnAwake()
	{
		SourceMin.Value = 0f;
		SourceMax.Value = 1f;
		TargetMin.Value = float3.Zero;
		TargetMax.Value = float3.One;
		AllowReverseMapping.Value = true;
		Clamp.Value = true;
		// The hook runs on writes to the driven field, collapses the written vector to one factor
		// between TargetMin and TargetMax, and maps that factor back onto the source range.
		Target.SetupValueSetHook(delegate(IField<float3> field, float3 value)
		{
			if (AllowReverseMapping.Value && Source.Target != null)
			{
				float3 minimum = TargetMin.Value;
				float3 maximum = TargetMax.Value;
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
		// Example: a range of 0 to 10 with a source of 5 gives 0.5, so the default targets yield
		// (0.5, 0.5, 0.5); a null source counts as 0.
		float lerp = MathX.InverseLerp(SourceMin.Value, SourceMax.Value, sourceValue);
		if (Clamp.Value)
		{
			lerp = MathX.Clamp01(lerp);
		}
		IField<float3> field = Target.Target;
		float3 minimum = TargetMin.Value;
		float3 maximum = TargetMax.Value;
		field.Value = MathX.LerpUnclamped(in minimum, in maximum, lerp);
	}
}
