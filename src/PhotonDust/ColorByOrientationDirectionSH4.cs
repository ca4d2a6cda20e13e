/*
 * Sends an order-4 spherical-harmonics set of colors to the native orientation SH module, with
 * each coefficient converted to the linear color profile.
 */
using Elements.Core;
using Native = PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class ColorByOrientationDirectionSH4 : ParticleSystemModule<Native.ColorByOrientationDirectionSH4>
{
	public readonly Sync<SphericalHarmonicsL4<colorX>> SH;

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorByOrientationDirectionSH4> manager)
	{
		manager.NativeModule.SH = SH.Value.Convert((colorX c) => c.ToProfile(ColorProfile.Linear));
	}
}
