/*
 * Copies one reference to many targets: on each change it writes Reference's current target into
 * every drive whose link is valid and skips the others.
 */
using System.ComponentModel;

namespace FenrefenEngine;

[Category(["Relations", "Transform/Drivers"])]
public class ReferenceMultiDriver<T> : Component where T : class, IWorldElement
{
    public readonly SyncRef<T> Reference;
    public readonly SyncList<RefDrive<T>> Drives;

    protected override void OnChanges()
    {
        foreach (RefDrive<T> drive in Drives)
        {
            if (drive.IsLinkValid)
                drive.Target.Target = Reference.Target;
        }
    }
}
