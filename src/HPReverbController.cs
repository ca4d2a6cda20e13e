/*
 * Maps each frame of HP Reverb controller state onto the engine's Digital, Analog and Analog2D
 * inputs, and wires those inputs into interaction, laser, teleport and grab-world input groups.
 * ApplyState copies each button and axis from the state struct into its field. The stick goes
 * through FilterAxis and then UpdateJoystick, which stores one copy without the deadzone and one
 * with it. Bind attaches fields to the actions of a group on the same side. BindNodeActions
 * patches shared nodes by type and name so that they read this side's joystick.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class HPReverbController : ControllerBase<HP_ReverbControllerState>, IVibrationDevice
{
	public readonly Digital AppMenu;

	public readonly Digital ButtonYB;

	public readonly Digital ButtonXA;

	public readonly Analog Grip;

	public readonly Digital GripTouch;

	public readonly Digital GripClick;

	public readonly Analog2D Joystick;

	public readonly Analog2D JoystickRaw;

	public readonly Digital JoystickClick;

	public readonly Analog Trigger;

	public readonly Digital TriggerHair;

	public readonly Digital TriggerClick;

	public override string LeftTutorialModel => "Controllers/HPReverb_Left";

	public override string RightTutorialModel => "Controllers/HPReverb_Right";

	public override string DeviceModel => "Default";

	/// <summary>
	/// JoystickRaw receives the axis as given, while Joystick gets MathX.RadialDeadzone applied
	/// with the current Deadzone. Bindings that read Joystick therefore see the deadzoned vector,
	/// and JoystickRaw keeps the undeadzoned one.
	/// </summary>
	public void UpdateJoystick(in float2 axis, float deltaTime)
	{
		JoystickRaw.UpdateValue(in axis, deltaTime);
		float2 axis2 = axis;
		Joystick.UpdateValue(MathX.RadialDeadzone(in axis2, Deadzone), deltaTime);
	}

	/// <summary>
	/// Set from DEFAULT_DEADZONE when the controller is constructed, so changing the static later
	/// only affects controllers created afterwards. Changing this field takes effect on the next
	/// UpdateJoystick call.
	/// </summary>
	public float Deadzone = DEFAULT_DEADZONE;

	public static float DEFAULT_DEADZONE = 0.01f;

	public override Analog Strength => Trigger;

	public override Analog2D Axis => Joystick;

	public override Digital TouchingStrength => TriggerHair;

	public override Digital TouchingAxis => JoystickClick;

	public override Digital ActionPrimary => TriggerClick;

	public override Digital ActionMenu => ButtonYB;

	public override Digital ActionGrab => GripClick;

	public override Digital ActionSecondary => JoystickClick;

	public override double ShortInterval => 0.005000000353902578;

	public override double MediumInterval => 0.030000001192092896;

	public override double LongInterval => 0.10000000149011612;

	public override void Bind(InputGroup group)
	{
		// Groups for the other hand are skipped without logging; only an unrecognised group type
		// on this side reaches the log below.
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
				// Slide reads the deadzoned stick's Y component and Rotate its X component.
				laserHoldInputs.Slide.AddBinding(InputNode.Y(InputNode.Analog2D(Joystick)), this);
				laserHoldInputs.Rotate.AddBinding(InputNode.X(InputNode.Analog2D(Joystick)), this);
			}
			else if (group is TeleportInputs teleportInputs)
			{
				// Teleport reads the stick's Y pushed forward. Backstep negates Y so that pulling
				// back gives a positive value: Y = -0.9 becomes 0.9 and is tested against the same
				// 0.8 and 0.4 values as Teleport.
				teleportInputs.Teleport.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Analog2D(Joystick)), 0.8f, 0.4f), this);
				teleportInputs.Backstep.AddBinding(InputNode.ToDigital(InputNode.Negate(InputNode.Y(InputNode.Analog2D(Joystick))), 0.8f, 0.4f), this);
				teleportInputs.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Analog2D(Joystick))), this);
			}
			else if (group is GrabWorldInputs grabWorldInputs)
			{
				// Grab-world passes 0.5 where teleport passes 0.8, with the same 0.4, and shares
				// the X-axis turn binding.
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
		// The type checks run in order and stop at the first match, so a node that is an
		// IDualAxisInputNode never reaches the name tests. Each branch refers to this side's
		// joystick by side and name string rather than through the field.
		if (!(node is IDualAxisInputNode dualAxisInputNode))
		{
			if (!(node is AnyInput anyInput))
			{
				if (!(node is LeftRightSelector<bool> leftRightSelector))
				{
					if (!(node is LeftRightSelector<float2> leftRightSelector2))
					{
						// ReleaseStrength gains the magnitude of the joystick vector, so
						// deflecting the stick in any direction adds to the sum.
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

	public override void ApplyState(HP_ReverbControllerState state, float deltaTime)
	{
		AppMenu.UpdateState(state.appMenu);
		ButtonYB.UpdateState(state.buttonYB);
		ButtonXA.UpdateState(state.buttonXA);
		Grip.UpdateValue(state.grip, deltaTime);
		GripTouch.UpdateState(state.gripTouch);
		GripClick.UpdateState(state.gripClick);
		float2 vector = state.joystickRaw;
		// FilterAxis runs before UpdateJoystick, so even JoystickRaw holds the filtered value
		// rather than state.joystickRaw itself.
		float2 axis = FilterAxis(in vector);
		UpdateJoystick(in axis, deltaTime);
		JoystickClick.UpdateState(state.joystickClick);
		Trigger.UpdateValue(FilterTrigger(state.trigger), deltaTime);
		// TriggerHair is derived rather than read from the state: it is on whenever the filtered
		// trigger is above zero. A filtered value of 0.02 counts as touched, while 0 does not.
		TriggerHair.UpdateState(FilterTrigger(state.trigger) > 0f);
		TriggerClick.UpdateState(state.triggerClick);
	}
}
