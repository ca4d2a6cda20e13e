/*
 * Adds name, property and access-level change checks to a world configuration. All three ask the
 * same thing: whether WorldConfigurationPermissions.CanChange holds for the local user.
 */
using Elements.Core;

namespace FenrefenEngine;

public static class WorldConfigurationPermissionsExtensions
{
    public static bool CanChangeName(this WorldConfiguration conf)
    {
        return conf.CheckPermission<WorldConfigurationPermissions>(p => p.CanChange, null);
    }

    public static bool CanChangeProperties(this WorldConfiguration conf)
    {
        return conf.CheckPermission<WorldConfigurationPermissions>(p => p.CanChange, null);
    }

    public static bool CanChangeAccessLevel(this WorldConfiguration conf)
    {
        return conf.CheckPermission<WorldConfigurationPermissions>(p => p.CanChange, null);
    }
}
