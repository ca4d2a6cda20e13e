/*
 * Camera permission rules for InteractiveCamera workers. A filter mode and a list of positioning
 * modes decide which modes are allowed, and a flag decides whether a camera may frame users other
 * than the one simulating it. Validate checks only cameras simulated by the given user. Cleanup
 * forces a camera back into line, and destroys its slot when no mode is allowed. The extension
 * methods run these checks through the world's permission set.
 */
using Elements.Core;
using System;
using System.Linq;

namespace FenrefenEngine;

[Category("Permissions")]
public class CameraPermissions : PermissionsComponent
{
    /// <summary>
    /// In Blacklist mode the listed modes are forbidden, and in Whitelist mode only the listed
    /// modes are allowed.
    /// </summary>
    public readonly Sync<ListFilterMode> CameraModeFilterMode;
    public readonly SyncFieldList<CameraPositioningMode> CameraModes;
    public readonly Sync<bool> AllowFramingOtherUsers;

    public override int Version => 1;
    public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.KickUser;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Blacklist with an empty list forbids nothing, so a new component allows every mode and,
        // through the next line, framing of any user.
        CameraModeFilterMode.Value = ListFilterMode.Blacklist;
        AllowFramingOtherUsers.Value = true;
    }

    public bool CanUseMode(CameraPositioningMode mode)
    {
        switch (CameraModeFilterMode.Value)
        {
            case ListFilterMode.Whitelist:
                if (!CameraModes.Contains(mode))
                {
                    return false;
                }
                break;
            case ListFilterMode.Blacklist:
                if (CameraModes.Contains(mode))
                {
                    return false;
                }
                break;
        }
        // Any filter mode other than Whitelist or Blacklist reaches this line and allows every
        // mode.
        return true;
    }

    public CameraPositioningMode? GetFirstValidMode()
    {
        switch (CameraModeFilterMode.Value)
        {
            case ListFilterMode.Whitelist:
                // Returns the listed mode with the lowest enum value; a whitelist of {C, A} gives
                // A when A's value is lower. An empty whitelist allows no mode and gives null.
                return CameraModes.Count == 0 ? null : CameraModes.Min();
            case ListFilterMode.Blacklist:
                // Walks the enum in its value order and returns the first mode not on the
                // blacklist. It falls through to null only when every mode is listed.
                foreach (var value in Enum.GetValues(typeof(CameraPositioningMode)))
                {
                    var mode = (CameraPositioningMode)value;
                    if (!CameraModes.Contains(mode))
                    {
                        return mode;
                    }
                }
                break;
        }
        return null;
    }

    public override void Cleanup(User user, Worker worker)
    {
        // The cast throws for anything other than an InteractiveCamera, so this depends on
        // ValidatesType limiting the worker types.
        InteractiveCamera camera = (InteractiveCamera)worker;
        if (!AllowFramingOtherUsers.Value && camera.FrameTargetUser.Target != user && camera.FrameTargetUser.Target != null)
        {
            // A camera framing someone else is retargeted to the user rather than cleared. A null
            // target is left as it is.
            camera.FrameTargetUser.Target = user;
        }
        var mode = GetFirstValidMode();
        if (mode == null)
        {
            // With no allowed mode, the whole camera slot is destroyed instead of being left in a
            // forbidden mode.
            camera.Slot.Destroy();
        }
        else
        {
            camera.PositioningMode.Value = mode.Value;
        }
    }

    public override bool Validate(User user, Worker worker)
    {
        var referenceUser = ((InteractiveCamera)worker).SimulatingUser;
        // Cameras simulated by other users always pass, so only the simulating user's own camera
        // is checked.
        if (referenceUser.Target != user)
        {
            return true;
        }
        if (!CanUseMode(((InteractiveCamera)worker).PositioningMode.Value))
        {
            return false;
        }
        if (!AllowFramingOtherUsers.Value && ((InteractiveCamera)worker).FrameTargetUser.Target != user && ((InteractiveCamera)worker).FrameTargetUser.Target != null)
        {
            return false;
        }
        return true;
    }

    public override bool ValidatesType(Type type)
    {
        return type == typeof(InteractiveCamera);
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Data saved at type version 0 gets an extra ScreenViewPermissions, created after loading
        // completes. It is filled from this component's settings and role assignments.
        if (control.GetTypeVersion(GetType()) == 0)
        {
            control.OnLoaded(this, delegate
            {
                ScreenViewPermissions screenViewPermissions = Slot.AttachComponent<ScreenViewPermissions>();
                screenViewPermissions.InitializeFrom(this);
                screenViewPermissions.CopyRoleAssignments(this);
            }, 0);
        }
    }
}


public static class CameraPermissionsExtensions
{
    private static bool CheckCameraPermission(this World world, Predicate<CameraPermissions> predicate)
    {
        return world.Permissions.CheckAll(predicate);
    }

    public static bool CanUseCameraMode(this World world, CameraPositioningMode mode)
    {
        // The mode check is wrapped as a predicate over each CameraPermissions and handed to
        // CheckAll on the world's permissions.
        return world.CheckCameraPermission((p) => p.CanUseMode(mode));
    }

    public static bool CanCameraFrameOtherUsers(this World world)
    {
        return world.CheckCameraPermission((p) => p.AllowFramingOtherUsers.Value);
    }
}
