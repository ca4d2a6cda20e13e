/*
 * Sends an order-1 spherical-harmonics set of colors to the native velocity-direction SH module,
 * with every coefficient converted to the linear color profile.
 */
using Elements.Core;
using Elements.Data;
using Native = PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

[OldTypeName("ColorByVelocityDirectionSH1", null)]
public class ColorByVelocityDirectionSH1 : ParticleSystemModule<Native.ColorByVelocityDirectionSH1>
{
	public readonly Sync<SphericalHarmonicsL1<colorX>> SH;

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorByVelocityDirectionSH1> manager)
	{
		manager.NativeModule.SH = SH.Value.Convert((colorX c) => c.ToProfile(ColorProfile.Linear));
	}
}
