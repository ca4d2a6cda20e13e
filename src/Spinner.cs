using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Turns the slot continuously: Speed holds degrees per second about each local axis, taken from
/// the rotation the slot had when the spinner started.
/// </summary>
[Category(new string[] { "Transform/Drivers" })]
public class Spinner : Component
{
	public readonly Sync<float3> Speed;

	public readonly Sync<floatQ> Offset;

	protected readonly FieldDrive<floatQ> _target;

	protected override void OnAttach()
	{
		base.OnAttach();
		Offset.Value = Slot.LocalRotation;
		Speed.Value = new float3(0f, 45f, 0f);
		_target.Target = Slot.Rotation_Field;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (_target.IsLinkValid)
		{
			float3 angles = Speed.Value * (float)Time.WorldTime;
			_target.Target.Value = Offset.Value * floatQ.Euler(angles);
		}
	}
}
