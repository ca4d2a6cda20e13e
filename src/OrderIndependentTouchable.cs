using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A touchable that hands every touch it gets to the touchable it is bound to, wherever that one
/// is in the hierarchy, and turns that one's slot with a motor. In FromTouchPlusConstantPull a
/// touch speeds the turning up by FixedMotorTorque turns per second each second, and without a
/// touch a constant pull of the same torque slows it down to a stop.
/// </summary>
[Category(new string[] { "Transform/Interaction" })]
public class OrderIndependentTouchable : Component, ITouchable
{
	public enum Mode
	{
		FromTouchPlusConstantPull
	}

	public readonly Sync<float> FixedMotorTorque;

	public readonly Sync<Mode> MotorMode;

	public readonly SyncRef<ITouchable> Target;

	public readonly Sync<bool> AcceptOutOfSightTouch;

	private bool _touching;

	private float _speed;

	public bool AcceptsExistingTouch => Target.Target?.AcceptsExistingTouch ?? false;

	public bool CanTouchOutOfSight => AcceptOutOfSightTouch.Value;

	/// <summary>
	/// Hands this touchable's touches to the target from now on.
	/// </summary>
	public void BindToComponent(ITouchable target, bool acceptOutOfSightTouch)
	{
		Target.Target = target;
		AcceptOutOfSightTouch.Value = acceptOutOfSightTouch;
	}

	public bool CanTouchInteract(TouchSource source)
	{
		return Target.Target?.CanTouchInteract(source) ?? false;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		_touching = eventInfo.touch == EventState.Begin || eventInfo.touch == EventState.Stay;
		Target.Target?.OnTouch(in eventInfo);
	}

	protected override void OnCommonUpdate()
	{
		Slot target = Target.Target?.Slot;
		if (target == null)
		{
			return;
		}
		float delta = Time.Delta;
		float torque = FixedMotorTorque.Value * delta;
		_speed = _touching ? _speed + torque : MathX.Max(0f, _speed - torque);
		if (_speed > 0f)
		{
			target.LocalRotation *= floatQ.AxisAngle(float3.Up, _speed * 360f * delta);
		}
	}
}
