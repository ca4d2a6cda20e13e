/*
 * Sends a start color and an end color to the native module, each converted to the sRGB profile on
 * every parameter update. New instances default to red at the start and blue at the end.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class ColorOverLifetimeStartEnd : ParticleSystemModule<global::PhotonDust.ColorOverLifetimeStartEnd>
{
    public readonly Sync<colorX> StartColor;
    public readonly Sync<colorX> EndColor;

    protected override void OnAwake()
    {
        base.OnAwake();
        StartColor.Value = colorX.Red;
        EndColor.Value = colorX.Blue;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ColorOverLifetimeStartEnd> manager)
    {
        manager.NativeModule.StartColor = StartColor.Value.ToProfile(ColorProfile.sRGB);
        manager.NativeModule.EndColor = EndColor.Value.ToProfile(ColorProfile.sRGB);
    }
}
