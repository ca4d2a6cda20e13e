/*
 * Fills an avatar body node that has nothing equipped with a stock object loaded from the
 * platform: a view visual, a headset or an interactive camera for the head, or a glove for a hand.
 * The three URL helpers build spawn-object addresses from the platform profile, and FillEmptySlot
 * uses them for the cases it handles. Each case creates a slot under a shared "__TEMP" child of
 * the world root, ties it to the active user's lifetime, loads into it asynchronously, strips or
 * adjusts components, shows the object to the caller through allowAvatarObject, and then hands it
 * to the manager to equip. After each load the cancellation token and the manager's removal are
 * checked, and the new slot is destroyed if either applies.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

#nullable enable

namespace FenrefenEngine.CommonAvatar;

public static class DefaultAvatarHelper
{
    /// <summary>
    /// The side is appended by its enum name, so Chirality.Left gives the spawn object name
    /// "VR_Glove_Left".
    /// </summary>
    public static Uri GetGloveURL(IPlatformProfile platform, Chirality side)
    {
        return platform.GetSpawnObjectUri("VR_Glove_" + side);
    }

    public static Uri HeadsetURL(IPlatformProfile platform)
    {
        return platform.GetSpawnObjectUri("VR_Headset");
    }

    public static Uri ViewVisualURL(IPlatformProfile platform)
    {
        return platform.GetSpawnObjectUri("ViewVisual");
    }

    /// <summary>
    /// Returns without equipping when the node is View or Head in userspace, when a hand's matching
    /// controller slot already holds something, or when a load reports failure; other node values
    /// fall through the switch and do nothing.
    /// </summary>
    public static async Task FillEmptySlot(BodyNode node, AvatarManager manager, bool userspace,
        Action<Slot>? allowAvatarObject, CancellationToken cancellationToken)
    {
        var world = manager.World;
        // The user comes from the manager slot's active user root, and every temporary slot below
        // is set to be destroyed when this user leaves.
        var user = manager.Slot.ActiveUserRoot.ActiveUser;
        switch (node)
        {
            case BodyNode.View:
                if (userspace)
                    return;

                var viewTemp = world.RootSlot
                    .FindChildOrAdd("__TEMP")
                    .AddSlot("View");

                viewTemp.DestroyWhenUserLeaves(user);

                if (!await viewTemp.LoadObjectAsync(ViewVisualURL(manager.Cloud.Platform)))
                    return;

                // Checked only after the await, so a cancellation or manager removal during the
                // load still lets the load finish and then discards its result.
                if (cancellationToken.IsCancellationRequested || manager.IsRemoved)
                {
                    viewTemp.Destroy();
                    return;
                }

                // Grab components are removed from the loaded view object before it is equipped;
                // the headset path does the same.
                foreach (var grabbable in viewTemp.GetComponentsInChildren<Grabbable>())
                    grabbable.Destroy();

                var viewPoseNode = viewTemp.GetComponentInChildren<AvatarPoseNode>();
                viewPoseNode.Slot.AttachComponent<AvatarDestroyOnDequip>();

                // The callback runs before Equip, so the caller receives the object while it is
                // not yet equipped.
                allowAvatarObject?.Invoke(viewTemp);

                manager.Equip(viewTemp);
                break;

            case BodyNode.Head:
                if (userspace)
                    return;

                // The camera path is taken only for a static-camera head device when one of the
                // user's devices has a string field equal to the platform name followed by "
                // Camera"; otherwise the headset below is used.
                if (user.HeadDevice == HeadOutputDevice.StaticCamera &&
                    user.Devices.Any(i => i.AsField<string>()?.Value == Engine.Current.Cloud.Platform.Name + " Camera"))
                {
                    var cameraTemp = world.RootSlot
                        .FindChildOrAdd("__TEMP")
                        .AddSlot("Interactive Camera");

                    cameraTemp.DestroyWhenUserLeaves(user);

                    // Unlike the other cases, this object is loaded from a fixed platform record
                    // rather than a spawn-object name.
                    var interactiveCameraData = manager.Cloud.Platform.GetRecordUri("R-4384f11d-caa7-4e18-a847-708604927bf0");
                    if (!await cameraTemp.LoadObjectAsync(interactiveCameraData))
                        return;

                    if (cancellationToken.IsCancellationRequested || manager.IsRemoved)
                    {
                        cameraTemp.Destroy();
                        return;
                    }

                    // Failures from here on are logged, not rethrown, so the method still
                    // completes and the loaded slot stays as it was when the failure occurred.
                    try
                    {
                        // Automatic name and icon badges are switched off, and any existing ones
                        // are destroyed, before the camera is equipped.
                        manager.AutoAddNameBadge.Value = false;
                        manager.AutoAddIconBadge.Value = false;
                        manager.AutomaticNameBadge?.Destroy();
                        manager.AutomaticIconBadge?.Destroy();

                        // If the loaded slot holds an inventory item, that item is unpacked and
                        // the result used; otherwise the loaded slot itself is the camera object.
                        var cameraObject = cameraTemp.GetComponent<InventoryItem>()?.Unpack() ?? cameraTemp;
                        cameraObject.GetComponentInChildren<DroneCamera>()?.Destroy();
                        cameraObject.GetComponentInChildren<Grabbable>()?.Destroy();

                        var cameraNode = cameraObject.AttachComponent<AvatarPoseNode>();
                        cameraNode.Node.Value = BodyNode.Head;

                        var cameraRenderSettings = cameraObject.AttachComponent<AvatarRenderSettings>();
                        cameraRenderSettings.NearClip.Value = 0.05f;
                        cameraRenderSettings.FarClip.Value = 0.06f;

                        allowAvatarObject?.Invoke(cameraObject);

                        manager.Equip(cameraObject);
                        
                        var droneCamera = cameraObject.GetComponentInParents<DroneCamera>();
                        var interactiveCamera = cameraObject.GetComponentInChildren<InteractiveCamera>();

                        // The drone camera's field of view is driven by the interactive camera's
                        // main camera, while its aspect-ratio source is cleared and the ratio
                        // fixed at 16/9, about 1.78.
                        droneCamera.FieldOfViewSource.Target = interactiveCamera.MainCamera.Target.FieldOfView;
                        droneCamera.AspectRatioSource.Target = null;
                        droneCamera.AspectRatio.Value = 16 / 9f;
                        // The blit targets the same user and takes the main camera's render
                        // texture as its source.
                        var blitToDisplay = cameraObject.AttachComponent<BlitToDisplay>();
                        blitToDisplay.TargetUser.Target = user;
                        blitToDisplay.Texture.Target = interactiveCamera.MainCamera.Target.RenderTexture.Target;
                    }
                    catch (Exception e)
                    {
                        UniLog.Error(e.ToString());
                    }

                    break;
                }

                // Headset path for any other head device; it follows the same steps as the view
                // case.
                var cameraTempFallback = world.RootSlot
                    .FindChildOrAdd("__TEMP")
                    .AddSlot("Headset");

                cameraTempFallback.DestroyWhenUserLeaves(user);

                if (!await cameraTempFallback.LoadObjectAsync(HeadsetURL(manager.Cloud.Platform)))
                    return;

                if (cancellationToken.IsCancellationRequested || manager.IsRemoved)
                {
                    cameraTempFallback.Destroy();
                    return;
                }

                foreach (var grabbable in cameraTempFallback.GetComponentsInChildren<Grabbable>())
                    grabbable.Destroy();

                var headNode = cameraTempFallback.GetComponentInChildren<AvatarPoseNode>();
                headNode.Slot.AttachComponent<AvatarDestroyOnDequip>();

                allowAvatarObject?.Invoke(cameraTempFallback);

                manager.Equip(cameraTempFallback);
                break;

            case BodyNode.LeftHand or BodyNode.RightHand:
                // For example, RightHand has right chirality, so the right controller slot is
                // checked and the right glove is loaded.
                var isLeft = node.GetChirality() == Chirality.Left;
                var correspondingController = isLeft ? BodyNode.LeftController : BodyNode.RightController;
                var controllerSlot = manager.Slot.GetComponentInChildren<AvatarObjectSlot>(s =>
                    s.Node.Value == correspondingController);

                // A hand already covered by an equipped controller is left alone; a missing
                // controller slot does not block the glove.
                if (controllerSlot != null && controllerSlot.HasEquipped)
                    return;

                var handTemp = world.RootSlot
                    .FindChildOrAdd("__TEMP")
                    .AddSlot("Hand");

                handTemp.DestroyWhenUserLeaves(user);

                if (!await handTemp.LoadObjectAsync(GetGloveURL(manager.Cloud.Platform, node.GetChirality())))
                    return;

                if (cancellationToken.IsCancellationRequested || manager.IsRemoved)
                {
                    handTemp.Destroy();
                    return;
                }

                // Unlike View and Head, hands are still equipped in userspace, but with renderers
                // and hand posers disabled and colliders and lights destroyed.
                if (userspace)
                {
                    handTemp.ForeachComponentInChildren<MeshRenderer>(m => m.Enabled = false);
                    handTemp.ForeachComponentInChildren<ICollider>(c => c.Destroy(), false, true);
                    handTemp.ForeachComponentInChildren<HandPoser>(p => p.Enabled = false);
                    handTemp.ForeachComponentInChildren<Light>(l => l.Destroy(), false, true);
                }

                allowAvatarObject?.Invoke(handTemp);

                manager.Equip(handTemp);
                break;
        }
    }
}
