/*
 * Supports desktop view control: helpers read field of view, aspect ratio and the view transform,
 * using the local screen when there is one and the world's local-user values otherwise. Two input
 * groups declare screen-camera and freeform-camera actions. A first-person controller turns look
 * input into yaw and pitch, steers the simulated head before each head update, and takes the
 * measured head pose afterwards. An abstract freeform-cursor base requests cursor unlock and
 * locomotion suppression while active, and withdraws both on deactivation.
 */
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using QRCoder;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace FenrefenEngine;

public static class ScreenHelper
{
    /// <summary>
    /// Falls back to the world's desktop FOV when the local user or its root is missing.
    /// </summary>
    public static float GetFOV(this World world) => world.LocalUser?.Root?.DesktopFOV ?? world.LocalUserDesktopFOV;
    public static float GetAspect(this World world) => world.Engine.InputInterface.WindowAspectRatio;

    /// <summary>
    /// Gets the properly transformed view information of the world.
    /// </summary>
    public static void GetViewTransform(this World world, out float3 viewPos, out floatQ viewRot, out float3 viewScale)
    {
        // With no screen, the view comes from the world's local-user values. The scalar scale is
        // spread over all three axes, so 2 becomes (2, 2, 2).
        ScreenController screen = ScreenControllerHelper.GetScreen(world.LocalUser);
        if (screen is null)
        {
            viewPos = world.LocalUserViewPosition;
            viewRot = world.LocalUserViewRotation;
            viewScale = float3.One * world.LocalUserViewScale;
            return;
        }
        viewPos = screen.ViewPosition;
        viewRot = screen.ViewRotation;
        // With a screen, the scale is the slot's global scale, which may differ per axis.
        viewScale = screen.Slot.GlobalScale;
    }
}

public class ScreenCameraInputs : UnilateralInputGroup
{
    public readonly Analog2DAction Look;
    public readonly Analog2DAction Pan;
    public readonly DigitalAction ResetPan;
    public readonly DigitalAction ForceHeadLook;
    public readonly DigitalAction AlignHeadLook;

    public override string Key => "ScreenCamera";
    public override string Name => "Screen Camera";
    public override string Description => null;
    protected override int DefaultPriority => -1000;
}

[Category("Hidden")]
public class FirstPersonTargettingController : TargettingControllerBase<ScreenCameraInputs>, IViewTargettingController
{
    public const float SELF_IGNORE_DISTANCE = 0.3f;
    public readonly Sync<float> MinVerticalAngle;
    public readonly Sync<float> MaxVerticalAngle;

    /// <summary>
    /// Angles are in degrees. Yaw accumulates without wrapping, while pitch stays within the min
    /// and max limits.
    /// </summary>
    private float _horizontalAngle;
    private float _verticalAngle;

    public override bool ShowLaser => false;
    public override bool IsViewTransitioning => false;
    protected override float SelfIgnoreDistance => SELF_IGNORE_DISTANCE;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Default limits keep pitch one degree short of straight up and straight down.
        MinVerticalAngle.Value = -89;
        MaxVerticalAngle.Value = 89;
    }

    protected override void OnStart()
    {
        base.OnStart();
        // Use the command flag `-ForceReticleAboveHorizon`
        // to enforce the reticle (though not the head or camera) staying above the horizon
        if (IsUnderLocalUser && Environment.GetCommandLineArgs().Any(arg => arg.EndsWith("ForceReticleAboveHorizon", StringComparison.InvariantCultureIgnoreCase)))
        {
            // Applies only to the local user's instance. With the maximum at 0, upward look input
            // can no longer raise the stored pitch above zero.
            MaxVerticalAngle.Value = 0;
        }
    }

    public override void ActivateController(ScreenController controller, IViewTargettingController lastTargetting, in float3 viewPosition, in floatQ viewRotation)
    {
        base.ActivateController(controller, lastTargetting, in viewPosition, in viewRotation);

        floatQ actualHeadRot = controller.ActualHeadRotation;
        // Yaw continues from the actual head, and pitch restarts level so the view does not jump
        // sideways on activation.
        _horizontalAngle = actualHeadRot.EulerAngles.y;
        _verticalAngle = 0;
    }

    public override void BeforeInputUpdate()
    {
        if (Inputs is not null)
        {
            // Look is active only while the cursor is locked, so moving a free cursor does not
            // turn the view.
            Inputs.Look.Active = InputInterface.IsCursorLocked;
        }
    }

    /// <summary>
    /// Turns the view by the look input (pitch held between the vertical limits) and puts it at
    /// the simulated head.
    /// </summary>
    public override void OnBeforeHeadUpdate()
    {
        if (Inputs is not null)
        {
            float2 look = Inputs.Look.CurrentValue;
            _horizontalAngle += look.x;
            // For example, pitch 85 plus look 10 gives 95, which is clamped to 89.
            _verticalAngle = MathX.Clamp(_verticalAngle + look.y, MinVerticalAngle.Value, MaxVerticalAngle.Value);
        }
        // Keeps the previous position when there is no head target.
        ViewPosition = Controller.Head.Target?.HeadPosition ?? ViewPosition;
        // Pitch is negated into the Euler X rotation, and roll is always zero.
        ViewRotation = floatQ.Euler(-_verticalAngle, _horizontalAngle, 0f);
        HeadDirection = ViewRotation * float3.Forward;
        // Built from yaw alone, so the forward direction stays horizontal at any pitch.
        ForwardDirection = floatQ.Euler(0f, _horizontalAngle, 0f) * float3.Forward;
    }

    public override void OnAfterHeadUpdate()
    {
        HeadSimulator headSimulator = Controller.Head.Target;
        LocalUserRoot.Slot.LocalPointToGlobal(headSimulator.HeadPosition);
        // After the head update, the view reports the controller's actual head pose instead of the
        // angles set before the update.
        ViewPosition = Controller.ActualHeadPosition;
        ViewRotation = Controller.ActualHeadRotation;
    }
}

public abstract class FreeformCursorInputGroup : UnilateralInputGroup
{
    public readonly DigitalAction LockCursor;

    protected override int DefaultPriority => -1000;
}

public abstract class FreeformCursorTargettingControllerBase<I> : TargettingControllerBase<I> where I : FreeformCursorInputGroup, new()
{
    protected virtual bool BlockLocomotion => true;

    /// <summary>
    /// These flags pair each registration with exactly one removal, so repeated frames neither add
    /// twice nor remove something never added.
    /// </summary>
    private bool _unlockRegistered;
    private bool _locomotionBlockRegistered;
    private float3 _headTarget;

    public override void DeactivateController()
    {
        base.DeactivateController();
        UnregisterLocomotionBlock();
        if (_unlockRegistered)
        {
            Input.UnregisterCursorUnlock(this);
            _unlockRegistered = false;
        }
    }

    public override void BeforeInputUpdate()
    {
        base.BeforeInputUpdate();
        if (Inputs is null)
        {
            return;
        }
        // Holding LockCursor withdraws the unlock request; releasing it registers the request
        // again, once.
        if (Inputs.LockCursor.Held)
        {
            if (_unlockRegistered)
            {
                Input.UnregisterCursorUnlock(this);
                _unlockRegistered = false;
            }
        }
        else if (!_unlockRegistered)
        {
            Input.RegisterCursorUnlock(this);
            _unlockRegistered = true;
        }
    }

    public override void OnBeforeHeadUpdate()
    {
        // Checked on every head update, so a subclass whose BlockLocomotion changes takes effect
        // on the next frame.
        if (BlockLocomotion)
        {
            RegisterLocomotionBlock();
        }
        else
        {
            UnregisterLocomotionBlock();
        }
    }

    private void RegisterLocomotionBlock()
    {
        if (!_locomotionBlockRegistered)
        {
            // AddUnique keeps this source from appearing twice. The flag is set even when no
            // LocomotionController is registered.
            LocalUserRoot.GetRegisteredComponent<LocomotionController>()?.InputSupressSources.AddUnique(this);
            _locomotionBlockRegistered = true;
        }
    }

    private void UnregisterLocomotionBlock()
    {
        if (_locomotionBlockRegistered)
        {
            LocalUserRoot.GetRegisteredComponent<LocomotionController>()?.InputSupressSources.RemoveAll(this);
            _locomotionBlockRegistered = false;
        }
    }

    protected override void OnDispose()
    {
        // Withdraws a cursor unlock that is still registered when the component is disposed
        // without being deactivated first.
        if (_unlockRegistered)
        {
            Input.UnregisterCursorUnlock(this);
        }
        base.OnDispose();
    }
}

public class FreeformCameraInputs : FreeformCursorInputGroup
{
    public readonly Analog3DAction CameraLook;
    public readonly Analog3DAction CameraMove;
    public readonly Analog2DAction CameraOrbit;
    public readonly Analog2DAction CameraPan;
    public readonly AnalogAction CameraZoom;

    public override string Key => "FreeformCamera";
    public override string Name => "Freeform Camera";
    public override string Description => null;
}

public static class FreeformTargettingControllerHelper
{
    /// <summary>
    /// Looks up the screen for the slot's world and forwards the slot and the toggle flag to it.
    /// </summary>
    public static void FocusFreecam(this Slot slot, bool toggle = false) => ScreenControllerHelper.GetScreen(slot.World).FocusFreecam(slot, toggle);
}
