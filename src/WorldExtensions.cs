/*
 * Adds checks on a world: whether it is userspace, and whether it is privileged as userspace or
 * through unsafe mode.
 */
namespace FenrefenEngine;

public static class WorldExtensions
{
    public static bool IsUserspace(this World world) => world == Userspace.UserspaceWorld;

    public static bool IsPriviledged(this World world) => world.IsUserspace() || world.UnsafeMode;
}
