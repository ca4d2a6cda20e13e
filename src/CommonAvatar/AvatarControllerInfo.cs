/*
 * Each common update in which the target user is the local user, this publishes the type and
 * device model of the local controller on the configured side, writing null for both when no
 * controller node is found.
 */
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Users/" + "Common Avatar System" })]
public class AvatarControllerInfo : UserRootComponent
{
    public readonly SyncRef<User> TargetUser;

    public readonly Sync<Chirality> ControllerSide;

    public readonly SyncType ControllerType;

    public readonly Sync<string> ControllerDeviceModel;

    protected override void OnCommonUpdate()
    {
        if (TargetUser.Target == LocalUser)
        {
            IStandardController controllerNode = InputInterface.GetControllerNode(ControllerSide);
            ControllerType.Value = controllerNode?.GetType();
            ControllerDeviceModel.Value = controllerNode?.DeviceModel;
        }
    }
}
