/*
 * Publishes the current universe's ID, name and primary group once at start. PrimaryGroupId falls
 * back to the platform profile's group when not in a universe or when the universe has no group.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Cloud/Indicators")]
public class UniverseStatus : Component
{
    public readonly RawOutput<string> UniverseId;
    public readonly RawOutput<string> UniverseName;
    public readonly RawOutput<string> PrimaryGroupId;
    public readonly RawOutput<bool> InUniverse;

    protected override void OnStart()
    {
        UniverseId.Value = Engine.Universe?.Id;
        UniverseName.Value = Engine.Universe?.Name;
        if (Engine.InUniverse)
        {
            PrimaryGroupId.Value = Engine.Universe?.PrimaryGroupId ?? Engine.PlatformProfile.GroupId;
        }
        else
        {
            PrimaryGroupId.Value = Engine.PlatformProfile.GroupId;
        }

        InUniverse.Value = Engine.InUniverse;
    }
}
