/*
 * Drives the target asset reference to one entry of the synced asset list, chosen by Index wrapped
 * around the list length.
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
public class AssetMultiplexer<A> : Component
    where A : class, IAsset
{
    public readonly DriveRef<AssetRef<A>> Target;

    public readonly Sync<int> Index;

    public readonly SyncAssetList<A> Assets;

    protected override void OnChanges()
    {
        if (Target.Target == null)
            return;

        // An empty list or a negative index clears the driven reference, and the empty check also
        // avoids a modulo by zero.
        if (Assets.Count == 0 || Index.Value < 0)
        {
            Target.Target.Target = null;
            return;
        }

        // With 3 assets, Index 7 picks entry 7 % 3 = 1.
        Target.Target.Target = Assets[Index.Value % Assets.Count];
    }
}
