/*
 * Hands a size-over-lifetime texture to the native module.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class SizeOverLifetimeTexture : ParticleSystemModule<global::PhotonDust.SizeOverLifetimeTexture>
{
	public readonly AssetRef<Texture2D> Texture;

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SizeOverLifetimeTexture> manager)
	{
		// When no asset is assigned or its data is not loaded, null is passed instead.
		manager.NativeModule.Texture = Texture.Asset?.Data;
	}
}
