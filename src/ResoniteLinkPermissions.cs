/*
 * Defines a permission component that carries two synced flags, one for read access and one for
 * write access to ResoniteLink, together with World extension methods that test those flags. The
 * component itself validates no types and no workers; it only holds the flags. Every check first
 * requires the world to be the authority, then applies the predicate through Permissions.CheckAll.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Permissions")]
public class ResoniteLinkPermissions : PermissionsComponent
{
    public readonly Sync<bool> AllowReadAccess;

    public readonly Sync<bool> AllowWriteAccess;

    public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.TempBanUser;

    public override void Cleanup(User user, Worker worker)
    {
    }

    public override bool Validate(User user, Worker worker) => false;

    public override bool ValidatesType(System.Type type) => false;
}

public static class ResoniteLinkPermissionsExtensions
{
    private static bool CheckResoniteLinkPermission(this World world, System.Predicate<ResoniteLinkPermissions> predicate)
    {
        // On a world that is not the authority, every check returns false whatever the flags say.
        return world.IsAuthority && world.Permissions.CheckAll(predicate, false, null);
    }

    public static bool IsAllowedToRunResoniteLink(this World world)
    {
        return world.CheckResoniteLinkPermission(p => p.AllowReadAccess.Value || p.AllowWriteAccess.Value);
    }

    public static bool CanResoniteLinkRead(this World world)
    {
        return world.CheckResoniteLinkPermission(p => p.AllowReadAccess.Value);
    }

    public static bool CanResoniteLinkWrite(this World world)
    {
        return world.CheckResoniteLinkPermission(p => p.AllowWriteAccess.Value);
    }
}
