/*
 * Sends an order-3 spherical-harmonics set of colors to the native orientation SH module, with
 * each coefficient converted to the linear color profile.
 */
using Elements.Core;
using Native = PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class ColorByOrientationDirectionSH3 : ParticleSystemModule<Native.ColorByOrientationDirectionSH3>
{
	public readonly Sync<SphericalHarmonicsL3<colorX>> SH;

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorByOrientationDirectionSH3> manager)
	{
		manager.NativeModule.SH = SH.Value.Convert((colorX c) => c.ToProfile(ColorProfile.Linear));
	}
}
