/*
 * Turns each WindowsMR_ControllerState snapshot into controls for a controller that has both a
 * touchpad and a joystick. The touchpad is stored as received and serves the generic Axis role and
 * the interaction binding. The joystick goes through FilterAxis and a radial deadzone, 0.15 by
 * default, and drives the laser, teleport, grab-world and named dual-axis inputs. Bind and
 * BindNodeActions wire only the controller's own Side, and the touchpad click serves as the jump
 * and align input.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class WindowsMRController : ControllerBase<WindowsMR_ControllerState>, IStandardController
{
	/// <summary>
	/// Hides the base value. Each instance's Deadzone is copied from it at construction, so later
	/// changes reach only new controllers.
	/// </summary>
	public new static float DEFAULT_DEADZONE = 0.15f;
	public float Deadzone = DEFAULT_DEADZONE; 

	public readonly Digital Grip;
	public readonly Digital App;

	public readonly Digital TriggerHair;
	public readonly Digital TriggerClick;
	public readonly Analog Trigger;

	public readonly Analog2D Touchpad;
	public readonly Digital TouchpadTouch;
	public readonly Digital TouchpadClick;
	public readonly Analog2D Joystick;
	public readonly Digital JoystickClick;
	public readonly Analog2D JoystickRaw;

	public override string LeftTutorialModel => "Controllers/WinMR_Left";

	public override string RightTutorialModel => "Controllers/WinMR_Right";

	public override string DeviceModel => "Default";

	/// <summary>
	/// JoystickRaw keeps the value given, which is already FilterAxis output when called from
	/// ApplyState. Joystick receives the value after the radial deadzone, and the bindings read
	/// that one.
	/// </summary>
	public void UpdateJoystick(float2 axis, float deltaTime)
	{
		JoystickRaw.UpdateValue(axis, deltaTime);
		Joystick.UpdateValue(MathX.RadialDeadzone(in axis, Deadzone), deltaTime);
	}

	public override Analog Strength => Trigger;
	/// <summary>
	/// Axis reports the touchpad, even though the locomotion bindings below read the joystick.
	/// </summary>
	public override Analog2D Axis => Touchpad;
	public override Digital TouchingStrength => TriggerHair;
	public override Digital TouchingAxis => TouchpadTouch;
	public override Digital ActionPrimary => TriggerClick;
	public override Digital ActionMenu => App;
	public override Digital ActionGrab => Grip;
	public override Digital ActionSecondary => TouchpadClick;

	public override double ShortInterval => 0.00025;
	public override double MediumInterval => 0.001;
	public override double LongInterval => 0.003;

	public override void Bind(InputGroup group)
	{
		if (group.Side != Side)
			return;

		switch (group)
		{
			case InteractionHandlerInputs i:
				i.Interact.AddBinding(InputNode.Digital(TriggerClick), this);
				i.Secondary.AddBinding(InputNode.Digital(TouchpadClick), this);
				i.Grab.AddBinding(InputNode.Digital(Grip), this);
				i.Menu.AddBinding(InputNode.Digital(App), this);
				i.Strength.AddBinding(InputNode.Analog(Trigger), this);
				// The interaction axis is the touchpad with no Gate applied.
				i.Axis.AddBinding(InputNode.Analog2D(Touchpad), this);
				break;
			case LaserHoldInputs l:
				l.Align.AddBinding(InputNode.Digital(TriggerClick), this);
				// Laser slide and rotate come from the deadzoned joystick's Y and X.
				l.Slide.AddBinding(InputNode.Y(InputNode.Analog2D(Joystick)), this);
				l.Rotate.AddBinding(InputNode.X(InputNode.Analog2D(Joystick)), this);
				break;
			case TeleportInputs t:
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
		// Dual-axis, anchor-axis and release-strength nodes use the joystick, while jump and the
		// bool selectors use the touchpad click. Nodes that match no arm are left as they are.
		switch (node)
		{
			case IDualAxisInputNode dual:
				dual.SetInput(Side, InputNode.Analog2D(Side, nameof(Joystick)));
				break;
	
			case AnyInput any when name == "Jump":
				any.Inputs.Add(InputNode.Digital(Side, nameof(TouchpadClick)));
				break;
			case LeftRightSelector<bool> selector1 when name is "Jump" or "Align" or "AnchorAction":
				selector1.SetNode(Side, InputNode.Digital(Side, nameof(TouchpadClick)));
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
	/// Call this once per update, because each Digital clears its edge flags on every UpdateState.
	/// The touchpad is applied without FilterAxis, and the joystick with it.
	/// </summary>
	public override void ApplyState(WindowsMR_ControllerState state, float deltaTime)
	{
		Grip.UpdateState(state.grip);
		App.UpdateState(state.app);
		TriggerHair.UpdateState(state.triggerHair);
		TriggerClick.UpdateState(state.triggerClick);
		Trigger.UpdateValue(FilterTrigger(state.trigger), deltaTime);
		TouchpadTouch.UpdateState(state.touchpadTouch);
		TouchpadClick.UpdateState(state.touchpadClick);
		Touchpad.UpdateValue(state.touchpad, deltaTime);

		float2 raw = state.joystickRaw;
		UpdateJoystick(FilterAxis(in raw), deltaTime);
	}
}
