/*
 * Binds every input of this controller type into synced stream references. That covers two face
 * buttons with touch, grip with touch and click, joystick and trigger with touch and click, and a
 * touchpad with touch, press and force. The inherited update calls Setup whenever the detected
 * controller changes, and GetSyncMember exposes all the fields by a fixed index.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class IndexControllerProxy : ControllerProxy<IndexController>
{
	public SyncRef<ValueStream<bool>> ButtonA;

	public SyncRef<ValueStream<bool>> ButtonB;

	public SyncRef<ValueStream<bool>> ButtonA_Touch;

	public SyncRef<ValueStream<bool>> ButtonB_Touch;

	/// <summary>
	/// Grip, Trigger and TouchpadForce carry float values, while Joystick and Touchpad carry
	/// two-component positions.
	/// </summary>
	public SyncRef<ValueStream<float>> Grip;

	public SyncRef<ValueStream<bool>> GripTouch;

	public SyncRef<ValueStream<bool>> GripClick;

	public SyncRef<ValueStream<float2>> Joystick;

	public SyncRef<ValueStream<bool>> JoystickTouch;

	public SyncRef<ValueStream<bool>> JoystickClick;

	public SyncRef<ValueStream<float>> Trigger;

	public SyncRef<ValueStream<bool>> TriggerTouch;

	public SyncRef<ValueStream<bool>> TriggerClick;

	public SyncRef<ValueStream<float2>> Touchpad;

	public SyncRef<ValueStream<bool>> TouchpadTouch;

	public SyncRef<ValueStream<bool>> TouchpadPress;

	public SyncRef<ValueStream<float>> TouchpadForce;

	/// <summary>
	/// Each target is set to the matching input's stream for this world. A null controller, passed
	/// when the hand has none, sets all seventeen targets to null through the null-conditional.
	/// </summary>
	protected override void Setup(IndexController controller)
	{
		ButtonA.Target = controller?.ButtonA.GetStream(base.World);
		ButtonB.Target = controller?.ButtonB.GetStream(base.World);
		ButtonA_Touch.Target = controller?.ButtonA_Touch.GetStream(base.World);
		ButtonB_Touch.Target = controller?.ButtonB_Touch.GetStream(base.World);
		Grip.Target = controller?.Grip.GetStream(base.World);
		GripTouch.Target = controller?.GripTouch.GetStream(base.World);
		GripClick.Target = controller?.GripClick.GetStream(base.World);
		Joystick.Target = controller?.Joystick.GetStream(base.World);
		JoystickTouch.Target = controller?.JoystickTouch.GetStream(base.World);
		JoystickClick.Target = controller?.JoystickClick.GetStream(base.World);
		Trigger.Target = controller?.Trigger.GetStream(base.World);
		TriggerTouch.Target = controller?.TriggerTouch.GetStream(base.World);
		TriggerClick.Target = controller?.TriggerClick.GetStream(base.World);
		Touchpad.Target = controller?.Touchpad.GetStream(base.World);
		TouchpadTouch.Target = controller?.TouchpadTouch.GetStream(base.World);
		TouchpadPress.Target = controller?.TouchpadPress.GetStream(base.World);
		TouchpadForce.Target = controller?.TouchpadForce.GetStream(base.World);
	}

	/// <summary>
	/// The base call runs first, so inherited sync members exist before these seventeen are
	/// created.
	/// </summary>
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		ButtonA = new SyncRef<ValueStream<bool>>();
		ButtonB = new SyncRef<ValueStream<bool>>();
		ButtonA_Touch = new SyncRef<ValueStream<bool>>();
		ButtonB_Touch = new SyncRef<ValueStream<bool>>();
		Grip = new SyncRef<ValueStream<float>>();
		GripTouch = new SyncRef<ValueStream<bool>>();
		GripClick = new SyncRef<ValueStream<bool>>();
		Joystick = new SyncRef<ValueStream<float2>>();
		JoystickTouch = new SyncRef<ValueStream<bool>>();
		JoystickClick = new SyncRef<ValueStream<bool>>();
		Trigger = new SyncRef<ValueStream<float>>();
		TriggerTouch = new SyncRef<ValueStream<bool>>();
		TriggerClick = new SyncRef<ValueStream<bool>>();
		Touchpad = new SyncRef<ValueStream<float2>>();
		TouchpadTouch = new SyncRef<ValueStream<bool>>();
		TouchpadPress = new SyncRef<ValueStream<bool>>();
		TouchpadForce = new SyncRef<ValueStream<float>>();
	}

	/// <summary>
	/// The order is fixed: 0 to 2 are the component's members, 3 to 7 are ControllerProxy's, and 8
	/// to 24 are this class's seventeen fields in declaration order. For example, index 21 returns
	/// Touchpad and 24 returns TouchpadForce. Index 25 or any negative value throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => ControllerType, 
			4 => Side, 
			5 => IsControllerActive, 
			6 => BatteryLevel, 
			7 => BatteryCharging, 
			8 => ButtonA, 
			9 => ButtonB, 
			10 => ButtonA_Touch, 
			11 => ButtonB_Touch, 
			12 => Grip, 
			13 => GripTouch, 
			14 => GripClick, 
			15 => Joystick, 
			16 => JoystickTouch, 
			17 => JoystickClick, 
			18 => Trigger, 
			19 => TriggerTouch, 
			20 => TriggerClick, 
			21 => Touchpad, 
			22 => TouchpadTouch, 
			23 => TouchpadPress, 
			24 => TouchpadForce, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	/// <summary>
	/// Parameterless factory returning a fresh instance.
	/// </summary>
	public static IndexControllerProxy __New()
	{
		return new IndexControllerProxy();
	}
}
