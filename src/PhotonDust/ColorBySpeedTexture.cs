/*
 * Passes a speed range, a U wrap mode and a texture to the native speed texture color module. The
 * defaults are clamp wrapping and a speed range of 0 to 1.
 */
using Elements.Assets;
using Native = PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class ColorBySpeedTexture : ParticleSystemModule<Native.ColorBySpeedTexture>
{
	public readonly Sync<float> MinSpeed;

	public readonly Sync<float> MaxSpeed;

	public readonly Sync<WrapMode> U_WrapMode;

	public readonly AssetRef<Texture2D> Texture;

	protected override void OnAwake()
	{
		base.OnAwake();
		U_WrapMode.Value = WrapMode.Clamp;
		MinSpeed.Value = 0f;
		MaxSpeed.Value = 1f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorBySpeedTexture> manager)
	{
		manager.NativeModule.MinSpeed = MinSpeed;
		manager.NativeModule.MaxSpeed = MaxSpeed;
		manager.NativeModule.U_WrapMode = U_WrapMode;
		// When no texture asset is referenced, null is passed to the native module.
		manager.NativeModule.Texture = Texture.Asset?.Data;
	}
}
