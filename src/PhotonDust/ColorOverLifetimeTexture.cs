/*
 * Passes the referenced texture's data to the native module, or null when the reference holds no
 * asset.
 */
namespace FenrefenEngine.PhotonDust;

public class ColorOverLifetimeTexture : ParticleSystemModule<global::PhotonDust.ColorOverLifetimeTexture>
{
    public readonly AssetRef<Texture2D> Texture;

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ColorOverLifetimeTexture> manager)
    {
        manager.NativeModule.Texture = Texture.Asset?.Data;
    }
}
