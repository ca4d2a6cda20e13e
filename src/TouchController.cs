/*
 * Turns each TouchControllerState snapshot into this controller's Digital and Analog controls, and
 * offers those controls to input binding. ApplyState copies the button flags across, sends the
 * joystick through FilterAxis and then a radial deadzone, and sends the trigger through
 * FilterTrigger. Bind attaches the controls to InputGroups of the same Side. BindNodeActions wires
 * named nodes by Side and member name. The standard-controller overrides map the generic roles
 * onto the trigger, joystick and buttons.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class TouchController : ControllerBase<TouchControllerState>, IVibrationDevice
{
	/// <summary>
	/// Hides the base value with new. Deadzone copies this value when each instance is constructed,
	/// so changing this static later affects only controllers created afterwards.
	/// </summary>
	public new static float DEFAULT_DEADZONE = 0.01f;

	public TouchControllerModel TouchModel;

	/// <summary>
	/// Supplies the asset name for both tutorial paths. For example, TouchV1 gives "TouchCV1", so
	/// the left model is "Controllers/TouchCV1_Left". Every other model value shares
	/// "TouchRiftSQuest".
	/// </summary>
	public string DeviceModelName => TouchModel switch
	{
		TouchControllerModel.TouchV1 => "TouchCV1",
		_ => "TouchRiftSQuest",
	};

	public float Deadzone = DEFAULT_DEADZONE;

	public readonly Digital Start, ButtonYB, ButtonXA;
	public readonly Digital ButtonYB_Touch, ButtonXA_Touch, ThumbRestTouch;
	
	public readonly Analog Grip;
	public readonly Digital GripClick;

	public readonly Analog2D Joystick;
	public readonly Analog2D JoystickRaw;
	public readonly Digital JoystickTouch, JoystickClick;

	public readonly Analog Trigger;
	public readonly Digital TriggerTouch, TriggerClick;

	public override string LeftTutorialModel => "Controllers/" + DeviceModelName + "_Left";

	public override string RightTutorialModel => "Controllers/" + DeviceModelName + "_Right";

	/// <summary>
	/// Uses the enum name rather than DeviceModelName, so for TouchV1 this returns "TouchV1" while
	/// the tutorial paths use "TouchCV1".
	/// </summary>
	public override string DeviceModel => TouchModel.ToString();

	/// <summary>
	/// JoystickRaw keeps the axis exactly as passed in. From ApplyState that value is already
	/// FilterAxis output, so "raw" here means before the radial deadzone. Joystick gets the
	/// deadzoned value, and that is the one every binding below reads.
	/// </summary>
	public void UpdateJoystick(in float2 axis, float deltaTime)
	{
		JoystickRaw.UpdateValue(axis, deltaTime);
		Joystick.UpdateValue(MathX.RadialDeadzone(in axis, Deadzone), deltaTime);
	}

	public override Analog Strength => Trigger;
	public override Analog2D Axis => Joystick;
	public override Digital TouchingStrength => TriggerTouch;
	public override Digital TouchingAxis => JoystickTouch;
	public override Digital ActionPrimary => TriggerClick;
	public override Digital ActionMenu => ButtonYB;
	public override Digital ActionGrab => GripClick;
	public override Digital ActionSecondary => JoystickClick;


	public override double ShortInterval => 0.005f;
	public override double MediumInterval => 0.03f;
	public override double LongInterval => 0.1f;

	public override void Bind(InputGroup group)
	{
		// Groups for the other hand are skipped, so each controller binds only the groups of its
		// own Side.
		if (group.Side != Side)
			return;
		
		switch (group)
		{
			case InteractionHandlerInputs i:
				i.Interact.AddBinding(InputNode.Digital(TriggerClick), this);
				i.Secondary.AddBinding(InputNode.Digital(JoystickClick), this);
				i.Grab.AddBinding(InputNode.Digital(GripClick), this);
				i.Menu.AddBinding(InputNode.Digital(ButtonYB), this);
				i.UserspaceToggle.AddBinding(InputNode.Digital(ButtonXA), this);
				i.Strength.AddBinding(InputNode.Analog(Trigger), this);
				i.Axis.AddBinding(InputNode.Analog2D(Joystick), this);
				break;
			case LaserHoldInputs l:
				l.Align.AddBinding(InputNode.Digital(TriggerClick), this);
				l.Slide.AddBinding(InputNode.Y(InputNode.Analog2D(Joystick)), this);
				l.Rotate.AddBinding(InputNode.X(InputNode.Analog2D(Joystick)), this);
				break;
			case TeleportInputs t:
				// One joystick axis drives two actions: Teleport reads Y as a digital, and
				// Backstep reads the negated Y, so positive and negative deflections trigger
				// separate actions.
				t.Teleport.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Analog2D(Joystick))), this);
				t.Backstep.AddBinding(InputNode.ToDigital(InputNode.Negate(InputNode.Y(InputNode.Analog2D(Joystick)))), this);
				t.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Analog2D(Joystick))), this);
				break;
			case GrabWorldInputs w:
				w.Grab.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Analog2D(Joystick)), 0.5f), this);
				w.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Analog2D(Joystick))), this);
				break;
			default:
				UniLog.Log("Cannot bind " + group.GetType() + " to " + GetType());
				break;
		}
	}

	public override void BindNodeActions(InputGroup group, IInputNode node, string? name = null)
	{
		// Nodes are matched by type in switch order and, for the named cases, by the name
		// argument. A node that fits no arm is left unchanged. Controls are referred to by Side
		// and nameof, so renaming a field keeps the lookup names in step.
		switch (node)
		{
			case IDualAxisInputNode dual:
				dual.SetInput(Side, InputNode.Analog2D(Side, nameof(Joystick)));
				break;

			case AnyInput any when name == "Jump":
				any.Inputs.Add(InputNode.Digital(Side, nameof(JoystickClick)));
				break;
			case LeftRightSelector<bool> selector1 when name is "Jump" or "Align" or "AnchorAction":
				selector1.SetNode(Side, InputNode.Digital(Side, nameof(JoystickClick)));
				break;

			case LeftRightSelector<float2> selector2 when name == "AnchorAxis":
				selector2.SetNode(Side, InputNode.Analog2D(Side, nameof(Joystick)));
				break;

			case SumInputs<float> sum when name == "ReleaseStrength":
				sum.Inputs.Add(InputNode.Magnitude(InputNode.Analog2D(Side, nameof(Joystick))));
				break;
		}
	}

	/// <summary>
	/// Call this once per update, because every Digital.UpdateState clears Pressed and Released.
	/// For example, held going false then true sets Pressed, and a second call with true in the
	/// same update clears it again.
	/// </summary>
	public override void ApplyState(TouchControllerState state, float deltaTime)
	{
		Start.UpdateState(state.start);
		ButtonYB.UpdateState(state.buttonYB);
		ButtonXA.UpdateState(state.buttonXA);
		ButtonYB_Touch.UpdateState(state.buttonYB_touch);
		ButtonXA_Touch.UpdateState(state.buttonXA_touch);
		ThumbRestTouch.UpdateState(state.thumbrestTouch);

		Grip.UpdateValue(state.grip, deltaTime);
		GripClick.UpdateState(state.gripClick);

		// Grip goes in unfiltered, while the joystick passes through FilterAxis and then
		// UpdateJoystick's deadzone.
		float2 raw = state.joystickRaw;
		UpdateJoystick(FilterAxis(in raw), deltaTime);
		JoystickTouch.UpdateState(state.joystickTouch);
		JoystickClick.UpdateState(state.joystickClick);

		Trigger.UpdateValue(FilterTrigger(state.trigger), deltaTime);
		TriggerTouch.UpdateState(state.triggerTouch);
		TriggerClick.UpdateState(state.triggerClick);
	}
}
