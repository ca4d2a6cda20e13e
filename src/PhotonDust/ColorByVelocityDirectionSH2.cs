/*
 * Sends an order-2 spherical-harmonics set of colors to the native velocity-direction SH module,
 * with every coefficient converted to the linear color profile.
 */
using Elements.Core;
using Elements.Data;
using Native = PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

[OldTypeName("ColorByVelocityDirectionSH2", null)]
public class ColorByVelocityDirectionSH2 : ParticleSystemModule<Native.ColorByVelocityDirectionSH2>
{
	public readonly Sync<SphericalHarmonicsL2<colorX>> SH;

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorByVelocityDirectionSH2> manager)
	{
		manager.NativeModule.SH = SH.Value.Convert((colorX c) => c.ToProfile(ColorProfile.Linear));
	}
}
