using System;
using Elements.Core;
using Elements.Data;
using PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

[OldTypeName("ColorByVelocityDirectionSH4", null)]
public class ColorByVelocityDirectionSH4 : ParticleSystemModule<global::PhotonDust.ColorByVelocityDirectionSH4>
{
    public readonly Sync<SphericalHarmonicsL4<colorX>> SH;

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ColorByVelocityDirectionSH4> manager)
    {
        // Coefficients are converted to linear, so the native module always receives linear colors
        // whatever profile the synced ones use.
        manager.NativeModule.SH = SH.Value.Convert((colorX c) => c.ToProfile(ColorProfile.Linear));
    }
}
