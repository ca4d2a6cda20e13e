/*
 * Gates edits to world configuration: the host may always change it, and other users only while
 * AllowChanges is true. A failed check by a remote user kicks them, revokes their invite and
 * restores valid configuration values.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[]
{
    "Permissions"
})]
public partial class WorldConfigurationPermissions : PermissionsComponent
{
    public Sync<bool> AllowChanges;

    public bool CanChange => CanUserChange(LocalUser);

    public bool CanUserChange(User user)
    {
        // AllowChanges is used as a bool here, so the host passes even when it is false.
        return AllowChanges || user.IsHost;
    }

    public override bool ValidatesType(Type type)
    {
        return typeof(WorldConfiguration).IsAssignableFrom(type);
    }

    public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.KickUser;

    protected override void OnAwake()
    {
        // New components start locked, so only the host can change settings until AllowChanges is
        // set.
        AllowChanges.Value = false;
    }

    public override bool Validate(User user, Worker worker)
    {
        return CanUserChange(user);
    }

    public override void Cleanup(User user, Worker worker)
    {
        // A violation by the local user throws rather than kicking.
        if (user == LocalUser)
        {
            throw new InvalidOperationException("Cannot Change World Settings");
        }
        user.Kick(User.KickRequestState.KickAndRevokeInvite);
        ((WorldConfiguration)worker).RestoreValidValues();
    }
}
