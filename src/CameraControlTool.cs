/*
 * A laser tool that applies a camera preset to a drone camera. On primary press it casts a ray
 * from its tip along its slot's forward direction, finds the first hit that has a DroneCamera in
 * its parents, and applies the preset for the mode picked from the context menu. Each mode also
 * sets or clears the camera's follow target.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.CameraControlTip")]
[Category("Tools")]
public class CameraControlTool : Tool
{
    public enum CameraMode
    {
        BiggestGroup,
        Timelapse,
        StayBehindMe,
        InFront,
        Manual
    }

    public readonly Sync<CameraMode> Mode;

    protected readonly DriveRef<FresnelMaterial> _material;

    public override bool UsesLaser => true;

    public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
    {
        // Adds one selectable item per enum value, labelled with the value's name through the
        // "{0}" format.
        menu.AddEnumSetItems(Mode, "{0}", colorX.Green, colorX.Red);
    }

    public override void OnPrimaryPress()
    {
        foreach (RaycastHit hit in Physics.RaycastAll(Tip, Slot.Forward))
        {
            // Disabled cameras are ignored, and hits with no DroneCamera in their parents are
            // skipped.
            if (hit.Collider.Slot.GetComponentInParents<DroneCamera>(null, excludeDisabled: true) is DroneCamera ret)
            {
                switch (Mode.Value)
                {
                    case CameraMode.BiggestGroup:
                        ret.PresetBiggestGroup();
                        ret.FollowUser.Target = null;
                        break;
                    // Uses the biggest-group preset but follows the user who pressed. Every other
                    // mode clears the follow target.
                    case CameraMode.StayBehindMe:
                        ret.PresetBiggestGroup();
                        ret.FollowUser.Target = World.LocalUser;
                        break;
                    case CameraMode.Timelapse:
                        ret.PresetTimelapse();
                        ret.FollowUser.Target = null;
                        break;
                    case CameraMode.InFront:
                        ret.PresetInFront();
                        ret.FollowUser.Target = null;
                        break;
                    case CameraMode.Manual:
                        ret.PresetManual();
                        ret.FollowUser.Target = null;
                        break;
                }
                // Leaving the loop here means only the first matching camera in RaycastAll's order
                // is changed.
                break;
            }
        }
    }
}
