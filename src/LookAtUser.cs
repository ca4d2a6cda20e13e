using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Turns the slot to face the local user's view, from the slot's position moved by the source
/// offset. Around an axis, only the turn about that axis (in the parent's space) is kept, so the
/// slot stays upright.
/// </summary>
[Category(new string[] { "Transform/Drivers" })]
public class LookAtUser : Component
{
	public readonly Sync<bool> TargetAtLocalUser;

	public readonly Sync<float3> SourcePositionOffset;

	public readonly Sync<bool> AroundAxis;

	public readonly Sync<float3> Axis;

	public readonly Sync<floatQ> RotationOffset;

	protected override void OnAwake()
	{
		base.OnAwake();
		TargetAtLocalUser.Value = true;
		Axis.Value = float3.Up;
		RotationOffset.Value = floatQ.Identity;
	}

	protected override void OnCommonUpdate()
	{
		UserRoot root = TargetAtLocalUser.Value ? LocalUserRoot : null;
		if (root == null)
		{
			return;
		}
		float3 direction = root.ViewPosition - (Slot.GlobalPosition + SourcePositionOffset.Value);
		float3 up = float3.Up;
		if (AroundAxis.Value)
		{
			up = Slot.Parent.LocalDirectionToGlobal(Axis.Value).Normalized;
			direction -= up * MathX.Dot(direction, up);
		}
		if (direction.SqrMagnitude < 1E-08f)
		{
			return;
		}
		Slot.GlobalRotation = floatQ.LookRotation(direction, up) * RotationOffset.Value;
	}
}
