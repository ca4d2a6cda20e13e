/*
 * Sets the minimum and maximum uniform size on the native module, which are 0.02 and 0.1 by
 * default.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class UniformSizeRangeInitializer : RangeValueInitializer<global::PhotonDust.UniformSizeRangeInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = 0.02f;
        MaxValue.Value = 0.1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.UniformSizeRangeInitializer> manager)
    {
        // Both bounds pass through unchanged, with no conversion.
        manager.NativeModule.MinValue = MinValue;
        manager.NativeModule.MaxValue = MaxValue;
    }
}
