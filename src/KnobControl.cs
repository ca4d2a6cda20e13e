using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Turns the twist of a grabbable ring (the joint) into changes of a value: each turn of the ring
/// about its forward axis, a full turn counting one, adds that much times Rate to the target field,
/// kept within Min and Max, and is handed on to the callback.
/// </summary>
[Category(new string[] { "Transform/Interaction" })]
public class KnobControl : Component
{
	public readonly RelayRef<IField<float>> Target;

	public readonly Sync<float> Min;

	public readonly Sync<float> Max;

	public readonly Sync<float> Rate;

	public readonly SyncDelegate<Action<float>> Callback;

	protected readonly SyncRef<Slider> _joint;

	private float? _lastAngle;

	protected override void OnAwake()
	{
		base.OnAwake();
		Min.Value = float.MinValue;
		Max.Value = float.MaxValue;
		Rate.Value = 1f;
	}

	/// <summary>
	/// Sets the ring whose twist is read; the reading starts from its present turn.
	/// </summary>
	public void SetJoint(Slider joint)
	{
		_joint.Target = joint;
		_lastAngle = null;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		Slot ring = _joint.Target?.Slot;
		if (ring == null)
		{
			return;
		}
		float3 right = ring.LocalRotation * float3.Right;
		float angle = MathX.Atan2(right.y, right.x) * MathX.Rad2Deg;
		float last = _lastAngle ?? angle;
		_lastAngle = angle;
		// The step is taken the short way round, so passing ±180 doesn't count as a near full turn.
		float step = angle - last;
		if (step > 180f)
		{
			step -= 360f;
		}
		else if (step < -180f)
		{
			step += 360f;
		}
		if (step == 0f)
		{
			return;
		}
		float delta = step / 360f * Rate.Value;
		if (Target.Target is IField<float> field)
		{
			field.Value = MathX.Clamp(field.Value + delta, Min.Value, Max.Value);
		}
		Callback.Target?.Invoke(delta);
	}
}
