/*
 * Writes the engine's current version into the string field that Text drives, whenever changes run
 * and the drive link is valid.
 */
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Userspace" })]
[OldTypeHash(3185137106319404044L)]
public class AppVersionDriver : Component
{
    public readonly FieldDrive<string> Text;

    protected override void OnChanges()
    {
        if (Text.IsLinkValid)
        {
            Text.Target.Value = Engine.CurrentVersion;
        }
    }
}
