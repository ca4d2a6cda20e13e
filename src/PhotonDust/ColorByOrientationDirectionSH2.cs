/*
 * Sends an order-2 spherical-harmonics set of colors to the native orientation SH module, with
 * each coefficient converted to the linear color profile.
 */
using Elements.Core;
using Native = PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class ColorByOrientationDirectionSH2 : ParticleSystemModule<Native.ColorByOrientationDirectionSH2>
{
	public readonly Sync<SphericalHarmonicsL2<colorX>> SH;

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorByOrientationDirectionSH2> manager)
	{
		manager.NativeModule.SH = SH.Value.Convert((colorX c) => c.ToProfile(ColorProfile.Linear));
	}
}
