/*
 * Destroys the referenced target when this component is itself destroyed.
 */
namespace FenrefenEngine;

[Category("Transform/Utility")]
public class DestroyProxy : Component
{
    public readonly SyncRef<IDestroyable> DestroyTarget;

    protected override void OnDestroy()
    {
        DestroyTarget.Target?.Destroy();
    }
}
