using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Sways the slot's rotation back and forth about each local axis, by up to Magnitude degrees,
/// each axis at its own Speed (cycles per second) and phase, around the rotation the slot had when
/// the wiggler started.
/// </summary>
[Category(new string[] { "Transform/Drivers" })]
public class Wiggler : Component
{
	public readonly Sync<float3> Speed;

	public readonly Sync<float3> Magnitude;

	public readonly Sync<float3> Seed;

	public readonly Sync<floatQ> Offset;

	protected readonly FieldDrive<floatQ> _target;

	protected override void OnAttach()
	{
		base.OnAttach();
		Offset.Value = Slot.LocalRotation;
		Speed.Value = new float3(0.5f, 0.6f, 0.7f);
		Magnitude.Value = new float3(10f, 10f, 10f);
		Seed.Value = new float3(RandomX.Value, RandomX.Value, RandomX.Value) * 100f;
		_target.Target = Slot.Rotation_Field;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (_target.IsLinkValid)
		{
			float time = (float)Time.WorldTime;
			float3 phase = Seed.Value + Speed.Value * (time * 2f * MathX.PI);
			float3 angles = new float3(MathX.Sin(phase.x), MathX.Sin(phase.y), MathX.Sin(phase.z)) * Magnitude.Value;
			_target.Target.Value = Offset.Value * floatQ.Euler(angles);
		}
	}
}
