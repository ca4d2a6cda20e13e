/*
 * Turns each ViveControllerState snapshot into controls for a controller whose only 2D input is a
 * touchpad. ApplyState updates each button, passes the trigger through FilterTrigger and passes
 * the touchpad through FilterAxis, with no deadzone of its own. Bind and BindNodeActions wire
 * these controls for the matching Side. Apart from the generic Axis role, every touchpad axis they
 * hand out is wrapped in a Gate keyed on TouchpadClick.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class ViveController : ControllerBase<ViveControllerState>
{
	public readonly Digital Grip;
	public readonly Digital App;

	public readonly Digital TriggerHair;
	public readonly Digital TriggerClick;
	public readonly Analog Trigger;

	public readonly Analog2D Touchpad;
	public readonly Digital TouchpadTouch;
	public readonly Digital TouchpadClick;

	/// <summary>
	/// Both hands share one tutorial model.
	/// </summary>
	public override string LeftTutorialModel => "Controllers/ViveWand";

	public override string RightTutorialModel => "Controllers/ViveWand";

	public override string DeviceModel => "Default";

	public override Analog Strength => Trigger;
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
			// The generic Axis role returns the ungated Touchpad, but this interaction binding
			// gates it by TouchpadClick. UserspaceToggle gets no binding here.
			case InteractionHandlerInputs i:
				i.Interact.AddBinding(InputNode.Digital(TriggerClick), this);
				i.Secondary.AddBinding(InputNode.Digital(TouchpadClick), this);
				i.Grab.AddBinding(InputNode.Digital(Grip), this);
				i.Menu.AddBinding(InputNode.Digital(App), this);
				i.Strength.AddBinding(InputNode.Analog(Trigger), this);
				i.Axis.AddBinding(InputNode.Gate(InputNode.Analog2D(Touchpad), InputNode.Digital(TouchpadClick)), this);
				break;
			case LaserHoldInputs l:
				l.Align.AddBinding(InputNode.Digital(TriggerClick), this);
				l.Slide.AddBinding(InputNode.Gate(InputNode.Y(InputNode.Analog2D(Touchpad)), InputNode.Digital(TouchpadClick)), this);
				l.Rotate.AddBinding(InputNode.Gate(InputNode.X(InputNode.Analog2D(Touchpad)), InputNode.Digital(TouchpadClick)), this);
				break;
			case TeleportInputs t:
				// Teleport, backstep and turn all read the same gated touchpad, split into
				// positive Y, negated Y and X.
				t.Teleport.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Gate(InputNode.Analog2D(Touchpad), InputNode.Digital(TouchpadClick)))), this);
				t.Backstep.AddBinding(InputNode.ToDigital(InputNode.Negate(InputNode.Y(InputNode.Gate(InputNode.Analog2D(Touchpad), InputNode.Digital(TouchpadClick))))), this);
				t.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Gate(InputNode.Analog2D(Touchpad), InputNode.Digital(TouchpadClick)))), this);
				break;
			case GrabWorldInputs w:
				w.Grab.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Gate(InputNode.Analog2D(Touchpad), InputNode.Digital(TouchpadClick))), 0.5f), this);
				w.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Gate(InputNode.Analog2D(Touchpad), InputNode.Digital(TouchpadClick)))), this);
				break;
			default:
				UniLog.Log("Cannot bind " + group.GetType() + " to " + GetType());
				break;
		}
	}

	/// <summary>
	/// Gates the click with an inverted digital built from the touchpad magnitude after a 0.35
	/// deadzone and a 0.01 ToDigital threshold. Jump therefore depends on both the click and where
	/// the finger sits relative to that deadzone.
	/// </summary>
	private IInputNode<bool> GenerateJump()
	{
		return InputNode.Gate(InputNode.Digital(Side, "TouchpadClick"), InputNode.Invert(InputNode.ToDigital(InputNode.Magnitude(InputNode.Deadzone(InputNode.Analog2D(Side, "Touchpad"), 0.35f)), 0.01f)));
	}

	/// <summary>
	/// The control names are string literals rather than nameof, so renaming Touchpad or
	/// TouchpadClick would not update them.
	/// </summary>
	private IInputNode<float2> GenerateAxis()
	{
		return InputNode.Gate<float2>(InputNode.Analog2D(Side, "Touchpad"), InputNode.Digital(Side, "TouchpadClick"));
	}

	public override void BindNodeActions(InputGroup group, IInputNode node, string? name = null)
	{
		// Runs separately from the switch, so a locomotion node can also be handled by one of its
		// arms. The node's speed is the trigger passed through Remap with 1 and 0.1.
		if (node is VR_LocomotionDirection v) 
			v.SetSpeed(Side, InputNode.Remap(InputNode.Analog(Side, "Trigger", true), 1, 0.1f));

		switch (node)
		{
			case IDualAxisInputNode dual:
				dual.SetInput(Side, InputNode.Gate<float2>(InputNode.Analog2D(Side, "Touchpad"), InputNode.Digital(Side, "TouchpadClick")));
				break;
			case AnyInput any when name == "Jump":
				any.Inputs.Add(GenerateJump());
				break;
			case LeftRightSelector<bool> selector1 when name is "Jump" or "Align" or "AnchorAction":
				selector1.SetNode(Side, GenerateJump());
				break;

			case LeftRightSelector<float2> selector2 when name == "AnchorAxis":
				selector2.SetNode(Side, GenerateAxis());
				break;

			case SumInputs<float> sum when name == "ReleaseStrength":
				sum.Inputs.Add(InputNode.Magnitude(GenerateAxis()));
				break;
		}
	}

	/// <summary>
	/// Call this once per update, because each Digital resets its edge flags on every call. The
	/// touchpad is filtered but gets no radial deadzone.
	/// </summary>
	public override void ApplyState(ViveControllerState state, float deltaTime)
	{
		Grip.UpdateState(state.grip);
		App.UpdateState(state.app);
		TriggerHair.UpdateState(state.triggerHair);
		TriggerClick.UpdateState(state.triggerClick);
		Trigger.UpdateValue(FilterTrigger(state.trigger), deltaTime);
		TouchpadTouch.UpdateState(state.touchpadTouch);
		TouchpadClick.UpdateState(state.touchpadClick);

		float2 value = state.touchpad;
		Touchpad.UpdateValue(FilterAxis(in value), deltaTime);
	}
}
