/*
 * Converts Pico Neo 2 controller state into the engine's input fields each frame and binds those
 * fields into interaction, laser, teleport and grab-world groups. The joystick drives Axis,
 * locomotion and laser control. Node patching in BindNodeActions looks the stick up by side and
 * the names "Joystick" and "JoystickClick". ApplyState filters the stick and trigger before
 * storing them, and UpdateJoystick keeps both an undeadzoned and a deadzoned stick value.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class PicoNeo2Controller : ControllerBase<PicoNeo2ControllerState>, IVibrationDevice
{
	public readonly Digital AppButton;

	public readonly Digital PicoButton;

	public readonly Digital ButtonYB;

	public readonly Digital ButtonXA;

	public readonly Digital GripClick;

	public readonly Analog2D Joystick;

	public readonly Analog2D JoystickRaw;

	public readonly Digital JoystickTouch;

	public readonly Digital JoystickClick;

	public readonly Analog Trigger;

	public readonly Digital TriggerClick;

	public override string LeftTutorialModel => "Controllers/PicoNeo2_Left";

	public override string RightTutorialModel => "Controllers/PicoNeo2_Right";

	public override string DeviceModel => "Default";

	/// <summary>
	/// JoystickRaw receives the axis unchanged. Joystick receives MathX.RadialDeadzone applied with
	/// the current Deadzone, and that deadzoned vector is the one every binding here reads.
	/// </summary>
	public void UpdateJoystick(in float2 axis, float deltaTime)
	{
		JoystickRaw.UpdateValue(in axis, deltaTime);
		float2 axis2 = axis;
		Joystick.UpdateValue(MathX.RadialDeadzone(in axis2, Deadzone), deltaTime);
	}

	/// <summary>
	/// Set from DEFAULT_DEADZONE when each controller is constructed, so later changes to the
	/// static do not reach existing instances.
	/// </summary>
	public float Deadzone = DEFAULT_DEADZONE;

	public static float DEFAULT_DEADZONE = 0.01f;

	/// <summary>
	/// This controller has no trigger-touch field, so TouchingStrength returns this separate
	/// Digital. ApplyState never updates it, so it keeps whatever state a new Digital starts with.
	/// </summary>
	private Digital _blank = new Digital();

	public override Analog Strength => Trigger;

	public override Analog2D Axis => Joystick;

	public override Digital TouchingStrength => _blank;

	public override Digital TouchingAxis => JoystickTouch;

	public override Digital ActionPrimary => TriggerClick;

	public override Digital ActionMenu => ButtonYB;

	public override Digital ActionGrab => GripClick;

	public override Digital ActionSecondary => JoystickClick;

	public override double ShortInterval => 0.005000000353902578;

	public override double MediumInterval => 0.030000001192092896;

	public override double LongInterval => 0.10000000149011612;

	public override void Bind(InputGroup group)
	{
		// Groups for the opposite hand are ignored without logging; only unknown group types on
		// this side are logged.
		if (group.Side == Side)
		{
			if (group is InteractionHandlerInputs inputs)
			{
				inputs.Interact.AddBinding(InputNode.Digital(TriggerClick), this);
				inputs.Secondary.AddBinding(InputNode.Digital(JoystickClick), this);
				inputs.Grab.AddBinding(InputNode.Digital(GripClick), this);
				inputs.Menu.AddBinding(InputNode.Digital(ButtonYB), this);
				inputs.UserspaceToggle.AddBinding(InputNode.Digital(ButtonXA), this);
				inputs.Strength.AddBinding(InputNode.Analog(Trigger), this);
				inputs.Axis.AddBinding(InputNode.Analog2D(Joystick), this);
			}
			else if (group is LaserHoldInputs laserHoldInputs)
			{
				laserHoldInputs.Align.AddBinding(InputNode.Digital(TriggerClick), this);
				laserHoldInputs.Slide.AddBinding(InputNode.Y(InputNode.Analog2D(Joystick)), this);
				laserHoldInputs.Rotate.AddBinding(InputNode.X(InputNode.Analog2D(Joystick)), this);
			}
			else if (group is TeleportInputs teleportInputs)
			{
				// Backstep negates the stick's Y, so pulling back to -0.9 yields 0.9, which is
				// checked against the same 0.8 and 0.4 values as forward Teleport.
				teleportInputs.Teleport.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Analog2D(Joystick)), 0.8f, 0.4f), this);
				teleportInputs.Backstep.AddBinding(InputNode.ToDigital(InputNode.Negate(InputNode.Y(InputNode.Analog2D(Joystick))), 0.8f, 0.4f), this);
				teleportInputs.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Analog2D(Joystick))), this);
			}
			else if (group is GrabWorldInputs grabWorldInputs)
			{
				// Grab-world passes 0.5 where teleport passes 0.8, and shares the X-axis
				// LocomotionTurn binding.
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
		// Type tests run in order and the first match wins, so a dual-axis node always gets this
		// side's joystick regardless of name.
		if (!(node is IDualAxisInputNode dualAxisInputNode))
		{
			if (!(node is AnyInput anyInput))
			{
				if (!(node is LeftRightSelector<bool> leftRightSelector))
				{
					if (!(node is LeftRightSelector<float2> axisSelector))
					{
						// ReleaseStrength gains the joystick's magnitude, so deflecting the stick
						// in any direction raises the sum.
						if (node is SumInputs<float> sumInputs && name == "ReleaseStrength")
						{
							sumInputs.Inputs.Add(InputNode.Magnitude(InputNode.Analog2D(Side, "Joystick")));
						}
					}
					else if (!(name != "AnchorAxis"))
					{
						axisSelector.SetNode(Side, InputNode.Analog2D(Side, "Joystick"));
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

	public override void ApplyState(PicoNeo2ControllerState state, float deltaTime)
	{
		AppButton.UpdateState(state.app);
		ButtonYB.UpdateState(state.buttonYB);
		ButtonXA.UpdateState(state.buttonXA);
		GripClick.UpdateState(state.gripClick);
		// The stick is read from state.joystick, filtered, and then split by UpdateJoystick, so
		// JoystickRaw stores the filtered value.
		float2 vector = state.joystick;
		float2 axis = FilterAxis(in vector);
		UpdateJoystick(in axis, deltaTime);
		JoystickTouch.UpdateState(state.joystickTouch);
		JoystickClick.UpdateState(state.joystickClick);
		// The trigger is filtered before it is stored, while TriggerClick takes the state's click
		// flag as given.
		Trigger.UpdateValue(FilterTrigger(state.trigger), deltaTime);
		TriggerClick.UpdateState(state.triggerClick);
	}
}
