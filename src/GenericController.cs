/*
 * A controller with a neutral layout. Each abstract action is backed by a matching ...Value field,
 * which is filled every frame from a GenericControllerState. Bind and BindNodeActions have the
 * same shape as in CosmosController but go through the abstract action properties. AxisValue takes
 * the stick role and ActionSecondaryValue takes the click role for jump and anchor actions.
 * Filtering uses only the config deadzones from the base class.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class GenericController : ControllerBase<GenericControllerState>, IVibrationDevice
{
	public readonly Analog StrengthValue;
	public readonly Analog2D AxisValue;
	public readonly Digital TouchingStrengthValue;
	public readonly Digital TouchingAxisValue;
	public readonly Digital ActionPrimaryValue;
	public readonly Digital ActionMenuValue;
	public readonly Digital ActionGrabValue;
	public readonly Digital ActionSecondaryValue;

	public override string LeftTutorialModel => null;

	public override string RightTutorialModel => null;

	/// <summary>
	/// Returns _deviceModel, which is only ever set by its initializer here, so the value is
	/// "Default".
	/// </summary>
	public override string DeviceModel => this._deviceModel;

	public override Analog Strength => this.StrengthValue;

	public override Analog2D Axis => this.AxisValue;

	public override Digital TouchingStrength => this.TouchingStrengthValue;

	public override Digital TouchingAxis => this.TouchingAxisValue;

	public override Digital ActionPrimary => this.ActionPrimaryValue;

	public override Digital ActionMenu => this.ActionMenuValue;

	public override Digital ActionGrab => this.ActionGrabValue;

	public override Digital ActionSecondary => this.ActionSecondaryValue;

	public override double ShortInterval => 0.00025;

	public override double MediumInterval => 0.001;

	public override double LongInterval => 0.003;

	public override void Bind(InputGroup group)
	{
		Chirality? side = group.Side;
		// Only groups whose side equals this controller's Side are bound; all others return at
		// once.
		if (!(side.HasValue && side.Value == Side))
			return;
		switch (group)
		{
			case InteractionHandlerInputs handlerInputs:
				handlerInputs.Interact.AddBinding(InputNode.Digital(ActionPrimary), this);
				handlerInputs.Secondary.AddBinding(InputNode.Digital(ActionSecondary), this);
				handlerInputs.Grab.AddBinding(InputNode.Digital(ActionGrab), this);
				handlerInputs.Menu.AddBinding(InputNode.Digital(ActionMenu), this);
				handlerInputs.Strength.AddBinding(InputNode.Analog(Strength), this);
				// No UserspaceToggle binding is made, so that action stays unbound for this
				// controller.
				handlerInputs.Axis.AddBinding(InputNode.Analog2D(Axis), this);
				return;
			case LaserHoldInputs laserInputs:
				laserInputs.Align.AddBinding(InputNode.Digital(ActionPrimary), this);
				laserInputs.Slide.AddBinding(InputNode.Y((IInputNode<float2>) InputNode.Analog2D(Axis)), this);
				laserInputs.Rotate.AddBinding(InputNode.X((IInputNode<float2>) InputNode.Analog2D(Axis)), this);
				return;
			case TeleportInputs teleportInputs:
				// Axis Y past 0.8 counts as teleport, and negated Y past 0.8 counts as backstep,
				// both using the same 0.8/0.4 threshold pair.
				teleportInputs.Teleport.AddBinding(InputNode.ToDigital(InputNode.Y((IInputNode<float2>) InputNode.Analog2D(Axis)), 0.8f, 0.4f), this);
				teleportInputs.Backstep.AddBinding(InputNode.ToDigital(InputNode.Negate<float>(InputNode.Y((IInputNode<float2>) InputNode.Analog2D(Axis))), 0.8f, 0.4f), this);
				teleportInputs.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X((IInputNode<float2>) InputNode.Analog2D(Axis))), this);
				return;
			case GrabWorldInputs grabWorldInputs:
				// World grab uses the secondary action button here instead of a threshold on the
				// axis, while turning still reads Axis X.
				grabWorldInputs.Grab.AddBinding(InputNode.Digital(ActionSecondary), this);
				grabWorldInputs.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X((IInputNode<float2>) InputNode.Analog2D(Axis))), this);
				return;
			default:
				UniLog.Log($"Cannot bind {group.GetType()} to {GetType()}");
				return;
		}
	}

	public override void BindNodeActions(
		InputGroup group,
		IInputNode node,
		string name = null)
	{
		// The name strings must match this class's field names, "AxisValue" and
		// "ActionSecondaryValue", rather than the property names.
		switch (node)
		{
			case IDualAxisInputNode dualAxisInputNode:
				dualAxisInputNode.SetInput(this.Side, InputNode.Analog2D(this.Side, "AxisValue"));
				return;
			case AnyInput anyInput:
				if (name == "Jump")
				{
					anyInput.Inputs.Add((IInputNode<bool>) InputNode.Digital(this.Side, "ActionSecondaryValue"));
					return;
				}
				break;
			case LeftRightSelector<bool> leftRightSelector:
				// "Jump", "Align" and "AnchorAction" all map to ActionSecondaryValue; other names
				// leave the selector unchanged.
				if (!(name == "Jump") && !(name == "Align"))
				{
					if (!(name == "AnchorAction"))
						return;
				}
				else
				{
					leftRightSelector.SetNode(this.Side, InputNode.Digital(this.Side, "ActionSecondaryValue"));
					return;
				}
				leftRightSelector.SetNode(this.Side, InputNode.Digital(this.Side, "ActionSecondaryValue"));
				return;
			case LeftRightSelector<float2> leftRightSelector:
				if (!(name == "AnchorAxis"))
					break;
				leftRightSelector.SetNode(this.Side, InputNode.Analog2D(this.Side, "AxisValue"));
				return;
			case SumInputs<float> sumInputs:
				if (!(name == "ReleaseStrength"))
					break;
				// For "ReleaseStrength", the magnitude of AxisValue is added as an extra summand.
				sumInputs.Inputs.Add((IInputNode<float>) InputNode.Magnitude((IInputNode<float2>) InputNode.Analog2D(this.Side, "AxisValue")));
				break;
		}
	}

	/// <summary>
	/// Strength and Axis pass through the config deadzones before updating. The digital actions
	/// below are copied without filtering.
	/// </summary>
	public override void ApplyState(GenericControllerState state, float deltaTime)
	{
		this.StrengthValue.UpdateValue((float) FilterTrigger(state.strength), deltaTime);
		float2 axis = state.axis;
		this.AxisValue.UpdateValue(FilterAxis(in axis), deltaTime);
		// These calls go through the abstract properties, which return the matching ...Value
		// fields.
		this.TouchingStrength.UpdateState(state.touchingStrength);
		this.TouchingAxis.UpdateState(state.touchingAxis);
		this.ActionPrimary.UpdateState(state.primary);
		this.ActionMenu.UpdateState(state.menu);
		this.ActionGrab.UpdateState(state.grab);
		this.ActionSecondary.UpdateState(state.secondary);
	}

	private string _deviceModel = "Default";
}
