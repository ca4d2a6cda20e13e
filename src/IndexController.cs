/*
 * Turns each frame of Index controller state into the engine's Digital, Analog and Analog2D inputs
 * and binds them into interaction, laser, teleport and grab-world groups. General interaction here
 * uses the touchpad: Axis, TouchingAxis and ActionSecondary point at touchpad fields. Laser,
 * teleport, grab-world and BindNodeActions use the joystick instead. ApplyState filters the
 * joystick and splits it into raw and deadzoned copies, and passes touchpad values through
 * unchanged.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class IndexController : ControllerBase<IndexControllerState>, IVibrationDevice
{
	public readonly Analog Grip;

	public readonly Digital GripTouch;

	public readonly Digital GripClick;

	public readonly Digital ButtonA;

	public readonly Digital ButtonB;

	public readonly Digital ButtonA_Touch;

	public readonly Digital ButtonB_Touch;

	public readonly Analog Trigger;

	public readonly Digital TriggerTouch;

	public readonly Digital TriggerClick;

	public readonly Analog2D Joystick;

	public readonly Analog2D JoystickRaw;

	public readonly Digital JoystickTouch;

	public readonly Digital JoystickClick;

	public readonly Analog2D Touchpad;

	public readonly Digital TouchpadTouch;

	public readonly Digital TouchpadPress;

	public readonly Analog TouchpadForce;

	/// <summary>
	/// Copied from DEFAULT_DEADZONE (0.025, larger than the 0.01 the other controllers use) at
	/// construction. Later edits to the static only reach controllers created afterwards.
	/// </summary>
	public float Deadzone = DEFAULT_DEADZONE;

	public static float DEFAULT_DEADZONE = 0.025f;

	public override string LeftTutorialModel => "Controllers/Knuckles_Left";

	public override string RightTutorialModel => "Controllers/Knuckles_Right";

	public override string DeviceModel => "Default";

	public override double ShortInterval => 0.00025;

	public override double MediumInterval => 0.001;

	public override double LongInterval => 0.003;

	public override Analog Strength => Trigger;

	/// <summary>
	/// Consumers of the base Axis property get touchpad coordinates here, not the stick.
	/// </summary>
	public override Analog2D Axis => Touchpad;

	public override Digital TouchingStrength => TriggerTouch;

	public override Digital TouchingAxis => TouchpadTouch;

	public override Digital ActionPrimary => TriggerClick;

	public override Digital ActionMenu => ButtonB;

	public override Digital ActionGrab => GripClick;

	public override Digital ActionSecondary => TouchpadPress;

	/// <summary>
	/// Takes the axis by value. JoystickRaw stores it without the deadzone, and Joystick stores the
	/// result of MathX.RadialDeadzone with the current Deadzone.
	/// </summary>
	public void UpdateJoystick(float2 axis, float deltaTime)
	{
		JoystickRaw.UpdateValue(in axis, deltaTime);
		float2 axis2 = axis;
		Joystick.UpdateValue(MathX.RadialDeadzone(in axis2, Deadzone), deltaTime);
	}

	public override void Bind(InputGroup group)
	{
		// Only groups whose Side matches this controller's are bound, so a controller on one hand
		// never adds bindings to the other hand's groups.
		if (group.Side == Side)
		{
			if (group is InteractionHandlerInputs inputs)
			{
				// These interaction bindings pass the fields directly, without the controller
				// argument that the other groups supply.
				inputs.Interact.AddBinding(TriggerClick);
				inputs.Secondary.AddBinding(TouchpadPress);
				inputs.Grab.AddBinding(GripClick);
				inputs.Menu.AddBinding(ButtonB);
				inputs.UserspaceToggle.AddBinding(ButtonA);
				inputs.Strength.AddBinding(Trigger);
				inputs.Axis.AddBinding(Touchpad);
			}
			else if (group is LaserHoldInputs laserHoldInputs)
			{
				laserHoldInputs.Align.AddBinding(TriggerClick);
				// Laser slide and rotate use the joystick's Y and X, while the interaction Axis
				// above is the touchpad.
				laserHoldInputs.Slide.AddBinding(InputNode.Y(InputNode.Analog2D(Joystick)), this);
				laserHoldInputs.Rotate.AddBinding(InputNode.X(InputNode.Analog2D(Joystick)), this);
			}
			else if (group is TeleportInputs teleportInputs)
			{
				// Backstep negates Y, so a stick pulled back to -0.9 becomes 0.9 and is checked
				// against the same 0.8 and 0.4 values as forward Teleport.
				teleportInputs.Teleport.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Analog2D(Joystick)), 0.8f, 0.4f), this);
				teleportInputs.Backstep.AddBinding(InputNode.ToDigital(InputNode.Negate(InputNode.Y(InputNode.Analog2D(Joystick))), 0.8f, 0.4f), this);
				teleportInputs.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Analog2D(Joystick))), this);
			}
			else if (group is GrabWorldInputs grabWorldInputs)
			{
				// Grab-world passes 0.5 in place of teleport's 0.8, keeping 0.4, and turns with
				// the stick's X like teleport.
				grabWorldInputs.Grab.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Analog2D(Joystick)), 0.5f, 0.4f), this);
				grabWorldInputs.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Analog2D(Joystick))), this);
			}
			else
			{
				UniLog.Log($"Cannot bind {group.GetType()} to {GetType()}");
			}
		}
	}

	public override void BindNodeActions(InputGroup group, IInputNode node, string name = null)
	{
		// Checks run from dual-axis node to AnyInput to bool selector to float2 selector to float
		// sum, and the first matching type wins. Name tests apply only inside the matched branch.
		if (!(node is IDualAxisInputNode dualAxisInputNode))
		{
			if (!(node is AnyInput anyInput))
			{
				if (!(node is LeftRightSelector<bool> leftRightSelector))
				{
					if (!(node is LeftRightSelector<float2> leftRightSelector2))
					{
						if (node is SumInputs<float> sumInputs && name == "ReleaseStrength")
						{
							sumInputs.Inputs.Add(InputNode.Magnitude(InputNode.Analog2D(Side, "Joystick")));
						}
					}
					else if (!(name != "AnchorAxis"))
					{
						leftRightSelector2.SetNode(Side, InputNode.Analog2D(Side, "Joystick"));
					}
				}
				else if (name == "Jump" || name == "Align" || name == "AnchorAction")
				{
					leftRightSelector.SetNode(Side, InputNode.Digital(Side, "JoystickClick"));
				}
			}
			else if (name == "Jump")
			{
				anyInput.Inputs.Add(InputNode.Digital(Side, "JoystickClick"));
			}
		}
		else
		{
			dualAxisInputNode.SetInput(Side, InputNode.Analog2D(Side, "Joystick"));
		}
	}

	public override void ApplyState(IndexControllerState state, float deltaTime)
	{
		Grip.UpdateValue(state.grip, deltaTime);
		GripTouch.UpdateState(state.gripTouch);
		GripClick.UpdateState(state.gripClick);
		ButtonA.UpdateState(state.buttonA);
		ButtonB.UpdateState(state.buttonB);
		ButtonA_Touch.UpdateState(state.buttonAtouch);
		ButtonB_Touch.UpdateState(state.buttonBtouch);
		// Only the analog trigger is filtered; the touch and click flags are stored as received.
		Trigger.UpdateValue(FilterTrigger(state.trigger), deltaTime);
		TriggerTouch.UpdateState(state.triggerTouch);
		TriggerClick.UpdateState(state.triggerClick);
		float2 vector = state.joystickRaw;
		// FilterAxis runs first, so JoystickRaw holds the filtered stick rather than the raw state
		// value.
		UpdateJoystick(FilterAxis(in vector), deltaTime);
		JoystickTouch.UpdateState(state.joystickTouch);
		JoystickClick.UpdateState(state.joystickClick);
		// Touchpad position and force go straight into their fields with no FilterAxis,
		// FilterTrigger or deadzone step.
		Touchpad.UpdateValue(state.touchpad, deltaTime);
		TouchpadTouch.UpdateState(state.touchpadTouch);
		TouchpadPress.UpdateState(state.touchpadPress);
		TouchpadForce.UpdateValue(state.touchpadForce, deltaTime);
	}
}
