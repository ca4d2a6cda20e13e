/*
 * Drives the linked asset reference to TrueTarget's or FalseTarget's asset, following the synced
 * State flag whenever the component's data changes.
 */
namespace FenrefenEngine;

[GenericTypes(
    typeof(Texture2D),
    typeof(Texture3D),
    typeof(ITexture2D),
    typeof(VideoTexture),
    typeof(Mesh),
    typeof(Material),
    typeof(AudioClip),
    typeof(Animation))]
[Category("Assets/Utility")]
public class BooleanAssetDriver<A> : Component
    where A : class, IAsset
{
    public readonly Sync<bool> State;

    public readonly DriveRef<AssetRef<A>> Target;

    public readonly AssetRef<A> FalseTarget;

    public readonly AssetRef<A> TrueTarget;

    protected override void OnChanges()
    {
        base.OnChanges();

        // Nothing is written unless the drive link is valid, so an unlinked driver stays idle.
        if (Target.IsLinkValid)
            Target.Target.Value = (State.Value ? TrueTarget : FalseTarget).Value;
    }
}
