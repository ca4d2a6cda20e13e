using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Each update, holds the target slot's global scale at TargetScale, whatever the scale of the
/// slots above it. With InvertDecoupledParent, this slot's global scale is divided out of it too, so
/// the target shrinks as this slot grows.
/// </summary>
[Category(new string[] { "Transform/Drivers" })]
public class ScaleDecoupler : Component
{
	public readonly SyncRef<Slot> Target;

	public readonly Sync<float3> TargetScale;

	public readonly Sync<bool> InvertDecoupledParent;

	protected override void OnCommonUpdate()
	{
		Slot target = Target.Target;
		if (target == null)
		{
			return;
		}
		float3 scale = TargetScale.Value;
		target.GlobalScale = InvertDecoupledParent.Value ? scale / Slot.GlobalScale : scale;
	}
}
