/*
 * Sets a color range on the native module, which runs from black to white by default.
 */
using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class ColorRangeInitializer : RangeValueInitializer<global::PhotonDust.ColorRangeInitializer, colorX>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = colorX.Black;
        MaxValue.Value = colorX.White;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ColorRangeInitializer> manager)
    {
        // These bounds are assigned without the sRGB profile conversion that the constant and list
        // color initializers apply.
        manager.NativeModule.MinValue = MinValue.Value;
        manager.NativeModule.MaxValue = MaxValue.Value;
    }
}
