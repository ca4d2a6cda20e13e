/*
 * Binds this controller type's inputs into synced stream references, so the owning user's button,
 * joystick and trigger states are shared with the world. It also maps sync member indices to
 * fields.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class CosmosControllerProxy : ControllerProxy<CosmosController>
{
	public SyncRef<ValueStream<bool>> Menu;

	public SyncRef<ValueStream<bool>> ButtonBY;

	public SyncRef<ValueStream<bool>> ButtonAX;

	public SyncRef<ValueStream<bool>> GripClick;

	public SyncRef<ValueStream<bool>> Bumper;

	public SyncRef<ValueStream<float2>> Joystick;

	public SyncRef<ValueStream<bool>> JoystickTouch;

	public SyncRef<ValueStream<bool>> JoystickClick;

	public SyncRef<ValueStream<float>> Trigger;

	public SyncRef<ValueStream<bool>> TriggerTouch;

	public SyncRef<ValueStream<bool>> TriggerClick;

	/// <summary>
	/// Each reference is pointed at the matching input's stream in this world; with a null
	/// controller the null-conditional sets every target to null. Menu is bound to the controller's
	/// VIVE input.
	/// </summary>
	protected override void Setup(CosmosController controller)
	{
		Menu.Target = controller?.VIVE.GetStream(base.World);
		ButtonBY.Target = controller?.ButtonBY.GetStream(base.World);
		ButtonAX.Target = controller?.ButtonAX.GetStream(base.World);
		GripClick.Target = controller?.GripClick.GetStream(base.World);
		Bumper.Target = controller?.Bumper.GetStream(base.World);
		Joystick.Target = controller?.Joystick.GetStream(base.World);
		JoystickTouch.Target = controller?.JoystickTouch.GetStream(base.World);
		JoystickClick.Target = controller?.JoystickClick.GetStream(base.World);
		Trigger.Target = controller?.Trigger.GetStream(base.World);
		TriggerTouch.Target = controller?.TriggerTouch.GetStream(base.World);
		TriggerClick.Target = controller?.TriggerClick.GetStream(base.World);
	}

	/// <summary>
	/// The base call runs first, so the inherited members exist alongside these.
	/// </summary>
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Menu = new SyncRef<ValueStream<bool>>();
		ButtonBY = new SyncRef<ValueStream<bool>>();
		ButtonAX = new SyncRef<ValueStream<bool>>();
		GripClick = new SyncRef<ValueStream<bool>>();
		Bumper = new SyncRef<ValueStream<bool>>();
		Joystick = new SyncRef<ValueStream<float2>>();
		JoystickTouch = new SyncRef<ValueStream<bool>>();
		JoystickClick = new SyncRef<ValueStream<bool>>();
		Trigger = new SyncRef<ValueStream<float>>();
		TriggerTouch = new SyncRef<ValueStream<bool>>();
		TriggerClick = new SyncRef<ValueStream<bool>>();
	}

	/// <summary>
	/// Indices 0 to 2 are the component's own members, 3 to 7 come from ControllerProxy, and 8 to
	/// 18 are this class's fields in declaration order. For example, index 13 returns Joystick, and
	/// 19 or -1 throws. Adding a field means adding its index here without shifting the existing
	/// ones.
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
			8 => Menu, 
			9 => ButtonBY, 
			10 => ButtonAX, 
			11 => GripClick, 
			12 => Bumper, 
			13 => Joystick, 
			14 => JoystickTouch, 
			15 => JoystickClick, 
			16 => Trigger, 
			17 => TriggerTouch, 
			18 => TriggerClick, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	/// <summary>
	/// Parameterless factory returning a fresh instance.
	/// </summary>
	public static CosmosControllerProxy __New()
	{
		return new CosmosControllerProxy();
	}
}
