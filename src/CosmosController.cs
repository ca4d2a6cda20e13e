/*
 * Turns this controller type's raw state into engine inputs and wires those inputs into the
 * engine's input groups. ApplyState copies the buttons each frame and sends the joystick through
 * two deadzones: the config deadzone from FilterAxis, then this controller's own Deadzone inside
 * UpdateJoystick. JoystickRaw keeps the value after only the first of these. Bind attaches inputs
 * to the actions of groups on this controller's side. BindNodeActions fills side-specific slots of
 * shared nodes, looking inputs up by name strings.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class CosmosController : ControllerBase<CosmosControllerState>, IVibrationDevice
{
    /// <summary>
    /// A per-instance deadzone applied only to Joystick. It is copied from the static default at
    /// construction, so a later change to DEFAULT_DEADZONE only affects controllers created
    /// afterwards.
    /// </summary>
    public float Deadzone = CosmosController.DEFAULT_DEADZONE;
    public readonly Analog2D Joystick;
    public readonly Analog2D JoystickRaw;
    public readonly Digital JoystickTouch;
    public readonly Digital JoystickClick;
    public readonly Analog Trigger;
    public readonly Digital TriggerTouch;
    public readonly Digital TriggerClick;
    public readonly Digital GripClick;
    public readonly Digital VIVE;
    public readonly Digital ButtonAX;
    public readonly Digital ButtonBY;
    public readonly Digital Bumper;
    public static float DEFAULT_DEADZONE = 0.025f;

    public override double ShortInterval => 0.00025;

    public override double MediumInterval => 0.001;

    public override double LongInterval => 0.003;

    public override Analog Strength => this.Trigger;

    public override Analog2D Axis => this.Joystick;

    public override Digital TouchingStrength => this.TriggerTouch;

    public override Digital TouchingAxis => this.JoystickTouch;

    /// <summary>
    /// The abstract actions map to trigger click, ButtonBY, grip click and joystick click, the same
    /// inputs Bind attaches directly.
    /// </summary>
    public override Digital ActionPrimary => this.TriggerClick;

    public override Digital ActionMenu => this.ButtonBY;

    public override Digital ActionGrab => this.GripClick;

    public override Digital ActionSecondary => this.JoystickClick;

    public override string DeviceModel => "Default";

    public override string LeftTutorialModel => null;

    public override string RightTutorialModel => null;

    /// <summary>
    /// JoystickRaw receives the axis unchanged, and Joystick receives it after the controller's
    /// Deadzone. With the default 0.025, an axis of (0.01, 0.01) has a length of about 0.014, which
    /// falls inside that deadzone for Joystick only.
    /// </summary>
    public void UpdateJoystick(float2 axis, float deltaTime)
    {
        this.JoystickRaw.UpdateValue(axis, deltaTime);
        this.Joystick.UpdateValue(MathX.RadialDeadzone(in axis, this.Deadzone), deltaTime);
    }

    public override void Bind(InputGroup group)
    {
        // Groups with no side, or with the other hand's side, are skipped, so each controller
        // binds only to its own hand's groups.
        Chirality? side = group.Side;
        if (!(side.HasValue && side.Value == Side))
            return;
        switch (group)
        {
            case InteractionHandlerInputs handlerInputs:
                handlerInputs.Interact.AddBinding(InputNode.Digital(TriggerClick), this);
                handlerInputs.Secondary.AddBinding(InputNode.Digital(JoystickClick), this);
                handlerInputs.Grab.AddBinding(InputNode.Digital(GripClick), this);
                handlerInputs.Menu.AddBinding(InputNode.Digital(ButtonBY), this);
                // ButtonAX drives the userspace toggle; GenericController makes no binding for it.
                handlerInputs.UserspaceToggle.AddBinding(InputNode.Digital(ButtonAX), this);
                handlerInputs.Strength.AddBinding(InputNode.Analog(Trigger), this);
                handlerInputs.Axis.AddBinding(InputNode.Analog2D(Joystick), this);
                return;
            case LaserHoldInputs laserInputs:
                laserInputs.Align.AddBinding(InputNode.Digital(TriggerClick), this);
                // Slide reads the joystick's vertical component and Rotate reads its horizontal
                // one.
                laserInputs.Slide.AddBinding(InputNode.Y(InputNode.Analog2D(Joystick)), this);
                laserInputs.Rotate.AddBinding(InputNode.X(InputNode.Analog2D(Joystick)), this);
                return;
            case TeleportInputs teleportInputs:
                // The vertical axis is turned into a digital value using thresholds 0.8 and 0.4.
                // Backstep uses the negated axis, so pulling the stick to -0.9 gives 0.9, which is
                // past 0.8.
                teleportInputs.Teleport.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Analog2D(Joystick)), 0.8f, 0.4f), this);
                teleportInputs.Backstep.AddBinding(InputNode.ToDigital(InputNode.Negate<float>(InputNode.Y(InputNode.Analog2D(Joystick))), 0.8f, 0.4f), this);
                teleportInputs.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Analog2D(Joystick))), this);
                return;
            case GrabWorldInputs grabWorldInputs:
                // World grab uses a lower 0.5 threshold on the same vertical axis. Turning uses
                // the horizontal axis, as in the teleport group.
                grabWorldInputs.Grab.AddBinding(InputNode.ToDigital(InputNode.Y(InputNode.Analog2D(Joystick)), 0.5f, 0.4f), this);
                grabWorldInputs.TurnDelta.AddBinding(InputNode.LocomotionTurn(InputNode.X(InputNode.Analog2D(Joystick))), this);
                return;
            default:
                // Unknown group types are only logged; nothing gets bound to them.
                UniLog.Log($"Cannot bind {group.GetType()} to {GetType()}");
                return;
        }
    }

    public override void BindNodeActions(
        InputGroup group,
        IInputNode node,
        string name = null)
    {
        // Unlike Bind, this method refers to inputs by side plus a name string. Those strings
        // ("Joystick", "JoystickClick") match this class's field names.
        switch (node)
        {
            case IDualAxisInputNode dualAxisInputNode:
                dualAxisInputNode.SetInput(this.Side, InputNode.Analog2D(this.Side, "Joystick"));
                return;
            case AnyInput anyInput:
                // Only the "Jump" name adds an input to an AnyInput. Any other name falls out of
                // the switch and changes nothing.
                if (name == "Jump")
                {
                    anyInput.Inputs.Add(InputNode.Digital(this.Side, "JoystickClick"));
                    return;
                }
                break;
            case LeftRightSelector<bool> leftRightSelector:
                // "Jump", "Align" and "AnchorAction" all select JoystickClick for this side. Any
                // other name returns without setting a node.
                if (!(name == "Jump") && !(name == "Align"))
                {
                    if (!(name == "AnchorAction"))
                        return;
                }
                else
                {
                    leftRightSelector.SetNode(this.Side, InputNode.Digital(this.Side, "JoystickClick"));
                    return;
                }
                leftRightSelector.SetNode(this.Side, InputNode.Digital(this.Side, "JoystickClick"));
                return;
            case LeftRightSelector<float2> leftRightSelector:
                if (!(name == "AnchorAxis"))
                    break;
                leftRightSelector.SetNode(this.Side, InputNode.Analog2D(this.Side, "Joystick"));
                return;
            case SumInputs<float> sumInputs:
                if (!(name == "ReleaseStrength"))
                    break;
                // For "ReleaseStrength", the joystick's magnitude is added as one more summand to
                // the sum.
                sumInputs.Inputs.Add(InputNode.Magnitude(InputNode.Analog2D(this.Side, "Joystick")));
                break;
        }
    }

    /// <summary>
    /// Buttons are copied as they are. The trigger is cast to float and passes through the config
    /// deadzone, and the joystick passes through both deadzones described in UpdateJoystick.
    /// </summary>
    public override void ApplyState(CosmosControllerState state, float deltaTime)
    {
        VIVE.UpdateState(state.vive);
        ButtonAX.UpdateState(state.buttonAX);
        ButtonBY.UpdateState(state.buttonBY);
        Bumper.UpdateState(state.bumper);
        GripClick.UpdateState(state.gripClick);
        float2 joystick = state.joystickRaw;
        UpdateJoystick(FilterAxis(in joystick), deltaTime);
        JoystickTouch.UpdateState(state.joystickTouch);
        JoystickClick.UpdateState(state.joystickClick);
        Trigger.UpdateValue(FilterTrigger((float) state.trigger), deltaTime);
        TriggerTouch.UpdateState(state.triggerTouch);
        TriggerClick.UpdateState(state.triggerClick);
    }
}
