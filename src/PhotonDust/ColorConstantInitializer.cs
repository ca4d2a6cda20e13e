/*
 * Sets one color on the native module, white by default.
 */
using Elements.Core;
using PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class ColorConstantInitializer : ConstantValueInitializer<global::PhotonDust.ColorConstantInitializer, colorX>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = colorX.White;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ColorConstantInitializer> manager)
    {
        // The colorX is converted to the sRGB profile before it is stored on the native module.
        manager.NativeModule.Value = Value.Value.ToProfile(ColorProfile.sRGB);
    }
}
