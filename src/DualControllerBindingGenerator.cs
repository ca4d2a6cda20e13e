/*
 * Connects VR controller input to the engine's input groups. Bind looks up the left and right
 * controller nodes and picks what to attach from the group's concrete type. Each helper builds one
 * combining object (a direction, a turn, an AnyInput, a LeftRightSelector or a SumInputs). It lets
 * each present controller feed that object through BindNodeActions and returns it for the group's
 * AddBinding. Groups that already have a side, or calls where neither controller is available,
 * bind nothing. Unknown group types only log a warning.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Binding generator for VR controllers.
/// </summary>
public class DualControllerBindingGenerator : IBindingGenerator
{
    /// <summary>
    /// Input interface the generator targets.
    /// </summary>
    public InputInterface Input { get; private set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="input">Input interface the generator targets.</param>
    public DualControllerBindingGenerator(InputInterface input) => Input = input;

    /// <summary>
    /// Generates bindings onto the given VR controllers.
    /// </summary>
    public void Bind(InputGroup group)
    {
        // If the group is already side-bound, don't bind it here.
        if (group.Side is not null)
        {
            return;
        }

        // The `as` casts yield null when a node is absent or does not implement
        // IDualBindingController, so either side may be null; every binding call below uses `?.`
        // so only present controllers contribute.
        var leftController = Input.GetVRControllerNode(Renderite.Shared.Chirality.Left) as IDualBindingController;
        var rightController = Input.GetVRControllerNode(Renderite.Shared.Chirality.Right) as IDualBindingController;

        // Returning here, before the switch, also keeps the default warning from being logged when
        // no controller is available.
        if (leftController is null && rightController is null)
        {
            return;
        }

        // Cases are tested in order and the first one whose type matches the group is the only one
        // that runs.
        switch (group)
        {
            // Smooth locomotion style
            case SmoothLocomotionInputs goods:
            {
                // Movement, turning and jumping all take input from both controllers; the jump is
                // an AnyInput fed by either hand's Jump action.
                goods.Move.AddBinding(BindLocomotionDirection(group, leftController, rightController));
                goods.TurnDelta.AddBinding(BindLocomotionTurn(group, leftController, rightController));
                goods.Jump.AddBinding(BindJump(group, leftController, rightController));
                break;
            }
            case SmoothThreeAxisLocomotionInputs goods:
            {
                // Unlike the plain smooth case, movement is limited to the primary side, jumping
                // comes only from the primary hand's selector, and the secondary hand's Align
                // action drives alignment.
                goods.Move.AddBinding(BindLocomotionDirection(group, leftController, rightController, primaryOnly: true));
                goods.TurnDelta.AddBinding(BindThreeAxisTurn(group, leftController, rightController));
                goods.Jump.AddBinding(BindPrimaryJump(group, leftController, rightController));
                goods.Align.AddBinding(BindSecondaryAlign(group, leftController, rightController));
                break;
            }

            // Everything anchor-related
            case ContextMenuInputs:
                // Matching this type with an empty case keeps context menu groups out of the
                // default branch, so they get no bindings and no warning.
                break;
            case CommonAvatar.AnchorReleaseInputs release:
                {
                    release.Release.AddBinding(BindJump(group, leftController, rightController));
                    // The release strength from both controllers is fed into one SumInputs, so the
                    // group reads the combined value of the two hands.
                    SumInputs<float> sum = new();

                    leftController?.BindNodeActions(group, sum, nameof(DualControllerNodeGroup.ReleaseStrength));
                    rightController?.BindNodeActions(group, sum, nameof(DualControllerNodeGroup.ReleaseStrength));
                    
                    release.ReleaseStrength.AddBinding(sum);
                    break;
                }
            case CommonAvatar.AnchorLocomotionInputs locomotion:
                {
                    // The primary and secondary selectors get the same AnchorAxis bindings from
                    // both controllers and differ only in their Primary flag; which hand each one
                    // reports depends on that flag inside LeftRightSelector.
                    LeftRightSelector<float2> direction = new()
                    {
                        Primary = true
                    };

                    leftController?.BindNodeActions(group, direction, nameof(DualControllerNodeGroup.AnchorAxis));
                    rightController?.BindNodeActions(group, direction, nameof(DualControllerNodeGroup.AnchorAxis));

                    locomotion.PrimaryAxis.AddBinding(direction);

                    LeftRightSelector<float2> secondaryDirection = new()
                    {
                        Primary = false
                    };

                    leftController?.BindNodeActions(group, secondaryDirection, nameof(DualControllerNodeGroup.AnchorAxis));
                    rightController?.BindNodeActions(group, secondaryDirection, nameof(DualControllerNodeGroup.AnchorAxis));

                    locomotion.SecondaryAxis.AddBinding(secondaryDirection);

                    // The primary and secondary action selectors follow the same pattern, fed from
                    // AnchorAction.
                    LeftRightSelector<bool> action = new()
                    {
                        Primary = true
                    };

                    leftController?.BindNodeActions(group, action, nameof(DualControllerNodeGroup.AnchorAction));
                    rightController?.BindNodeActions(group, action, nameof(DualControllerNodeGroup.AnchorAction));

                    locomotion.PrimaryAction.AddBinding(action);

                    LeftRightSelector<bool> secondaryAction = new()
                    {
                        Primary = false
                    };

                    leftController?.BindNodeActions(group, secondaryAction, nameof(DualControllerNodeGroup.AnchorAction));
                    rightController?.BindNodeActions(group, secondaryAction, nameof(DualControllerNodeGroup.AnchorAction));

                    locomotion.SecondaryAction.AddBinding(secondaryAction);

                    break;
                }
            default:
            {
                UniLog.Warning($"Cannot bind {group} to VR Controllers");
                break;
            }
        }
    }

    /// <summary>
    /// The overload with no action name leaves each controller to choose which of its actions feed
    /// the direction; primaryOnly is passed through to the direction object unchanged.
    /// </summary>
    private VR_LocomotionDirection BindLocomotionDirection
    (
        InputGroup group,
        IDualBindingController? left,
        IDualBindingController? right,
        bool primaryOnly = false
    )
    {
        VR_LocomotionDirection direction = new()
        {
            PrimaryOnly = primaryOnly
        };

        left?.BindNodeActions(group, direction);
        right?.BindNodeActions(group, direction);

        return direction;
    }

    private VR_LocomotionTurn BindLocomotionTurn(InputGroup group, IDualBindingController? left, IDualBindingController? right)
    {
        VR_LocomotionTurn direction = new();

        left?.BindNodeActions(group, direction);
        right?.BindNodeActions(group, direction);

        return direction;
    }

    private VR_LocomotionThreeAxisTurn BindThreeAxisTurn(InputGroup group, IDualBindingController? left, IDualBindingController? right)
    {
        VR_LocomotionThreeAxisTurn direction = new();

        left?.BindNodeActions(group, direction);
        right?.BindNodeActions(group, direction);

        return direction;
    }

    /// <summary>
    /// Both controllers bind their Jump action into one AnyInput, so a jump from either hand
    /// counts.
    /// </summary>
    private AnyInput BindJump(InputGroup group, IDualBindingController? left, IDualBindingController? right)
    {
        AnyInput any = new AnyInput();

        left?.BindNodeActions(group, any, nameof(DualControllerNodeGroup.Jump));
        right?.BindNodeActions(group, any, nameof(DualControllerNodeGroup.Jump));

        return any;
    }

    /// <summary>
    /// Uses the same Jump actions as BindJump, but a selector with Primary set replaces the
    /// AnyInput, so the group uses the primary hand.
    /// </summary>
    private LeftRightSelector<bool> BindPrimaryJump(InputGroup group, IDualBindingController? left, IDualBindingController? right)
    {
        LeftRightSelector<bool> primary = new()
        {
            Primary = true
        };

        left?.BindNodeActions(group, primary, nameof(DualControllerNodeGroup.Jump));
        right?.BindNodeActions(group, primary, nameof(DualControllerNodeGroup.Jump));

        return primary;
    }

    /// <summary>
    /// Binds the Align action from both controllers into a selector with Primary cleared, the
    /// counterpart of BindPrimaryJump.
    /// </summary>
    private LeftRightSelector<bool> BindSecondaryAlign(InputGroup group, IDualBindingController? left, IDualBindingController? right)
    {
        LeftRightSelector<bool> align = new()
        {
            Primary = false
        };

        left?.BindNodeActions(group, align, nameof(DualControllerNodeGroup.Align));
        right?.BindNodeActions(group, align, nameof(DualControllerNodeGroup.Align));
        return align;
    }
}
