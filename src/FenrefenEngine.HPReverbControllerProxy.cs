/*
 * Exposes this controller type's inputs as synced stream references: menu, two face buttons,
 * analog grip with touch and click, joystick with click, and trigger with click. Setup rebinds
 * them when the base class sees the controller change.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class HPReverbControllerProxy : ControllerProxy<HPReverbController>
{
	public SyncRef<ValueStream<bool>> AppMenu;

	public SyncRef<ValueStream<bool>> ButtonYB;

	public SyncRef<ValueStream<bool>> ButtonXA;

	public SyncRef<ValueStream<float>> Grip;

	public SyncRef<ValueStream<bool>> GripTouch;

	public SyncRef<ValueStream<bool>> GripClick;

	public SyncRef<ValueStream<float2>> Joystick;

	public SyncRef<ValueStream<bool>> JoystickClick;

	public SyncRef<ValueStream<float>> Trigger;

	public SyncRef<ValueStream<bool>> TriggerClick;

	/// <summary>
	/// The null-conditional means a null controller clears every target rather than throwing.
	/// </summary>
	protected override void Setup(HPReverbController controller)
	{
		AppMenu.Target = controller?.AppMenu.GetStream(base.World);
		ButtonYB.Target = controller?.ButtonYB.GetStream(base.World);
		ButtonXA.Target = controller?.ButtonXA.GetStream(base.World);
		Grip.Target = controller?.Grip.GetStream(base.World);
		GripTouch.Target = controller?.GripTouch.GetStream(base.World);
		GripClick.Target = controller?.GripClick.GetStream(base.World);
		Joystick.Target = controller?.Joystick.GetStream(base.World);
		JoystickClick.Target = controller?.JoystickClick.GetStream(base.World);
		Trigger.Target = controller?.Trigger.GetStream(base.World);
		TriggerClick.Target = controller?.TriggerClick.GetStream(base.World);
	}

	/// <summary>
	/// The base call runs first, so inherited members exist alongside these.
	/// </summary>
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		AppMenu = new SyncRef<ValueStream<bool>>();
		ButtonYB = new SyncRef<ValueStream<bool>>();
		ButtonXA = new SyncRef<ValueStream<bool>>();
		Grip = new SyncRef<ValueStream<float>>();
		GripTouch = new SyncRef<ValueStream<bool>>();
		GripClick = new SyncRef<ValueStream<bool>>();
		Joystick = new SyncRef<ValueStream<float2>>();
		JoystickClick = new SyncRef<ValueStream<bool>>();
		Trigger = new SyncRef<ValueStream<float>>();
		TriggerClick = new SyncRef<ValueStream<bool>>();
	}

	/// <summary>
	/// Indices 0 to 2 belong to the component, 3 to 7 to ControllerProxy, and 8 to 17 to this class
	/// in declaration order. For example, 9 gives ButtonYB and 10 gives ButtonXA. Any other index
	/// throws, so new fields take the next free index.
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
			8 => AppMenu, 
			9 => ButtonYB, 
			10 => ButtonXA, 
			11 => Grip, 
			12 => GripTouch, 
			13 => GripClick, 
			14 => Joystick, 
			15 => JoystickClick, 
			16 => Trigger, 
			17 => TriggerClick, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	/// <summary>
	/// Parameterless factory returning a fresh instance.
	/// </summary>
	public static HPReverbControllerProxy __New()
	{
		return new HPReverbControllerProxy();
	}
}
